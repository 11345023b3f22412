namespace GlobaleDefinitionen
{
    /// <summary>
    /// Inherits Pruefe unchanged, which yields a new FehlerObjekt for any Reva.
    /// </summary>
    public class RevaPruefung : PruefungBasis<Reva>
    {
    }
}
