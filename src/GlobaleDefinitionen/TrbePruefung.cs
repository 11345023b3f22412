namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Trbe comes from PruefungBasis&lt;Trbe&gt;.
    /// </summary>
    public class TrbePruefung : PruefungBasis<Trbe>
    {
    }
}
