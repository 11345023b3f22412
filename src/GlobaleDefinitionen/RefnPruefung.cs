namespace GlobaleDefinitionen
{
    /// <summary>
    /// Inherits Pruefe unchanged, which yields a new FehlerObjekt for any Refn.
    /// </summary>
    public class RefnPruefung : PruefungBasis<Refn>
    {
    }
}
