namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Spra.
    /// </summary>
    public class SpraPruefung : PruefungBasis<Spra>
    {
    }
}
