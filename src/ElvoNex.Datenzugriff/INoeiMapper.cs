/*
 * Names the mapper for Noei objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INoeiMapper : IDatenMapper<Noei>
    {
    }
}
