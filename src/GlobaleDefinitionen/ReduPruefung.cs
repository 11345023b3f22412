namespace GlobaleDefinitionen
{
    /// <summary>
    /// No override here; Pruefe returns a new FehlerObjekt for any Redu.
    /// </summary>
    public class ReduPruefung : PruefungBasis<Redu>
    {
    }
}
