namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Vere comes from PruefungBasis&lt;Vere&gt;.
    /// </summary>
    public class VerePruefung : PruefungBasis<Vere>
    {
    }
}
