namespace GlobaleDefinitionen
{
    /// <summary>
    /// Inherits Pruefe unchanged, which yields a new FehlerObjekt for any Sped.
    /// </summary>
    public class SpedPruefung : PruefungBasis<Sped>
    {
    }
}
