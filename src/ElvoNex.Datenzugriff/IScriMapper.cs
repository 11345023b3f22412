/*
 * Mapper for Scri objects offering only the generic table operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IScriMapper : IDatenMapper<Scri>
    {
    }
}
