/*
 * Single booking mapper whose data objects are TsfArtikel, with only generic operations.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ITsfEinzelbuchungMapper : IDatenMapper<TsfArtikel>
    {
    }
}
