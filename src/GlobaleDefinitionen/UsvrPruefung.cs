namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Usvr comes from PruefungBasis&lt;Usvr&gt;.
    /// </summary>
    public class UsvrPruefung : PruefungBasis<Usvr>
    {
    }
}
