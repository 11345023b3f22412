/*
 * Mapper for Versionipos that reads the current version and, separately, a current VersionDbIpos.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVersioniposMapper : IDatenMapper<Versionipos>
    {
        Versionipos HoleAktuelleVersion(ServerParameter serverParameter);

        VersionDbIpos HoleAktuelleDbIposVersion(ServerParameter serverParameter);
    }
}
