namespace GlobaleDefinitionen
{
    /// <summary>
    /// No override here; Pruefe returns a new FehlerObjekt for any Sais.
    /// </summary>
    public class SaisPruefung : PruefungBasis<Sais>
    {
    }
}
