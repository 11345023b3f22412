/*
 * Generic over any T implementing IAbbildung, and adds a single-result lookup by a bezeichnung
 * string.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IFilterMakroMapper<T> : IDatenMapper<T>
        where T : IAbbildung
    {
        T Hole(ServerParameter serverParameter, string bezeichnung);
    }
}
