/*
 * Extends IDatenMapper for FilterMerkmale with one read returning a single FilterMerkmale.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFilterMerkmaleMapper : IDatenMapper<FilterMerkmale>
    {
        FilterMerkmale ErmittleVerfuegbareMerkmale(ServerParameter parameter);
    }
}
