namespace GlobaleDefinitionen
{
    /// <summary>
    /// Inherits Pruefe unchanged, which yields a new FehlerObjekt for any Serv.
    /// </summary>
    public class ServPruefung : PruefungBasis<Serv>
    {
    }
}
