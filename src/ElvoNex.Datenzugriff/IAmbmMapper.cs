/*
 * Names the mapper for Ambm objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAmbmMapper : IDatenMapper<Ambm>
    {
    }
}
