namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Vart comes from PruefungBasis&lt;Vart&gt;.
    /// </summary>
    public class VartPruefung : PruefungBasis<Vart>
    {
    }
}
