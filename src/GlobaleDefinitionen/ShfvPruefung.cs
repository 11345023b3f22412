namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Shfv.
    /// </summary>
    public class ShfvPruefung : PruefungBasis<Shfv>
    {
    }
}
