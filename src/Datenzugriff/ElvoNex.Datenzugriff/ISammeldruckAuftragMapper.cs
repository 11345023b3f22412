/*
 * Is not a generic mapper. Its only call takes order filter criteria but returns
 * SammeldruckArtikel rows.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ISammeldruckAuftragMapper
    {
        ObservableCollection<SammeldruckArtikel> HoleAlleFuerAuftragsfilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
