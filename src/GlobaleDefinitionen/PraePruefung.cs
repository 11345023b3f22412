namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Prae.
    /// </summary>
    public class PraePruefung : PruefungBasis<Prae>
    {
    }
}
