namespace GlobaleDefinitionen
{
    /// <summary>
    /// Adds no members, so all checking of Versionipos comes from PruefungBasis&lt;Versionipos&gt;.
    /// </summary>
    public class VersioniposPruefung : PruefungBasis<Versionipos>
    {
    }
}
