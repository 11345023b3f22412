namespace GlobaleDefinitionen
{
    /// <summary>
    /// Relies on the base Pruefe, returning a new FehlerObjekt for any Risi.
    /// </summary>
    public class RisiPruefung : PruefungBasis<Risi>
    {
    }
}
