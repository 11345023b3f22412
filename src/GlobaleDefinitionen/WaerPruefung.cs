namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Waer comes from PruefungBasis&lt;Waer&gt;.
    /// </summary>
    public class WaerPruefung : PruefungBasis<Waer>
    {
    }
}
