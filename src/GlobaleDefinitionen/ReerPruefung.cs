namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds nothing to PruefungBasis, so Pruefe returns a new FehlerObjekt.
    /// </summary>
    public class ReerPruefung : PruefungBasis<Reer>
    {
    }
}
