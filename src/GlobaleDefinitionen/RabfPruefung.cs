namespace GlobaleDefinitionen
{
    /// <summary>
    /// Inherits Pruefe unchanged, which yields a new FehlerObjekt for any Rabf.
    /// </summary>
    public class RabfPruefung : PruefungBasis<Rabf>
    {
    }
}
