/*
 * HoleArtikelliste returns a new, empty ObservableCollection whatever server parameters, filter
 * criteria and groupings it receives; no query is run.
 */
using ElvoNex.Backend;
using ElvoNex.Tools.DB;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public class AuswertungMapper
    {
        public ObservableCollection<ArtikellisteAbbildung> HoleArtikelliste(ServerParameter serverParameter, List<Filterkriterium> filterkriterien, List<Auswertungsgruppierungsebene> gruppierungen)
        {
            return new ObservableCollection<ArtikellisteAbbildung>();
        }
    }
}
