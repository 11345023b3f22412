/*
 * Mapper for SammeldruckArtikel that adds a fetch of all rows matching a list of article filter
 * criteria, returned as an observable collection.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISammeldruckArtikelMapper : IDatenMapper<SammeldruckArtikel>
    {
        ObservableCollection<SammeldruckArtikel> HoleAlleFuerArtikelFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
