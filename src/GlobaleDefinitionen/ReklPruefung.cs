namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Rekl.
    /// </summary>
    public class ReklPruefung : PruefungBasis<Rekl>
    {
    }
}
