namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Rabm.
    /// </summary>
    public class RabmPruefung : PruefungBasis<Rabm>
    {
    }
}
