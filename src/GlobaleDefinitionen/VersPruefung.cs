namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Vers comes from PruefungBasis&lt;Vers&gt;.
    /// </summary>
    public class VersPruefung : PruefungBasis<Vers>
    {
    }
}
