/*
 * Mapper for Vart objects offering only the generic table operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVartMapper : IDatenMapper<Vart>
    {
    }
}
