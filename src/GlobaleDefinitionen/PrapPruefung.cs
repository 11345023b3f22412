namespace GlobaleDefinitionen
{
    /// <summary>
    /// No override here; Pruefe returns a new FehlerObjekt for any Prap.
    /// </summary>
    public class PrapPruefung : PruefungBasis<Prap>
    {
    }
}
