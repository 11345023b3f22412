/*
 * Mapper for Mebe objects offering only the generic table operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMebeMapper : IDatenMapper<Mebe>
    {
    }
}
