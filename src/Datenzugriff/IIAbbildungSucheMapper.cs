/*
 * Searches by suchText with a hit cap and takes the adapter as an argument. The filter parameter
 * is optional, so callers may leave it out.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IIAbbildungSucheMapper : IDatenMapper<IAbbildung>
    {
        ObservableCollection<IAbbildung> HoleSuchergebnisFuer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer, IIAbbildungSucheAdapter adapter, string filter = "");
    }
}
