namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Vert comes from PruefungBasis&lt;Vert&gt;.
    /// </summary>
    public class VertPruefung : PruefungBasis<Vert>
    {
    }
}
