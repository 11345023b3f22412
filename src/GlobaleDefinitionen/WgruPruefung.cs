namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Wgru comes from PruefungBasis&lt;Wgru&gt;.
    /// </summary>
    public class WgruPruefung : PruefungBasis<Wgru>
    {
    }
}
