namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Trmk comes from PruefungBasis&lt;Trmk&gt;.
    /// </summary>
    public class TrmkPruefung : PruefungBasis<Trmk>
    {
    }
}
