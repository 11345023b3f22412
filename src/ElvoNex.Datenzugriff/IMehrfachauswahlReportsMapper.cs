/*
 * Mapper for MehrfachauswahlReports objects, offering only the generic table operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMehrfachauswahlReportsMapper : IDatenMapper<MehrfachauswahlReports>
    {
    }
}
