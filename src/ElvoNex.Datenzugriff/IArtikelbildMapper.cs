/*
 * Names the mapper for Artikelbild objects; it adds nothing to IDatenMapper.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelbildMapper : IDatenMapper<Artikelbild>
    {
    }
}
