/*
 * Names the mapper for Makro objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IMakroMapper : IDatenMapper<Makro>
    {
    }
}
