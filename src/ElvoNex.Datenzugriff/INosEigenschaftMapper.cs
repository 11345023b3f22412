/*
 * Names the mapper for NosEigenschaft objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface INosEigenschaftMapper : IDatenMapper<NosEigenschaft>
    {
    }
}
