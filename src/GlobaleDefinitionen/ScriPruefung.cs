namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds nothing to PruefungBasis, so Pruefe returns a new FehlerObjekt.
    /// </summary>
    public class ScriPruefung : PruefungBasis<Scri>
    {
    }
}
