/*
 * Names the mapper for Sammeldruck objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISammeldruckMapper : IDatenMapper<Sammeldruck>
    {
    }
}
