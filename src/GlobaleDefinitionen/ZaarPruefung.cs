namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Zaar comes from PruefungBasis&lt;Zaar&gt;.
    /// </summary>
    public class ZaarPruefung : PruefungBasis<Zaar>
    {
    }
}
