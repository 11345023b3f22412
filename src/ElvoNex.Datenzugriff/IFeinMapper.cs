/*
 * Mapper for Fein objects offering only the generic table operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFeinMapper : IDatenMapper<Fein>
    {
    }
}
