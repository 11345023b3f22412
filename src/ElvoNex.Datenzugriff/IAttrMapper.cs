/*
 * Names the mapper for Attr objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IAttrMapper : IDatenMapper<Attr>
    {
    }
}
