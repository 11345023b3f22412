/*
 * Mapper for sales entry. It fetches rows by filter and branch key, computes stock and turnover
 * figures for a booking quantity, and checks an IUmsatzBuchung, returning a FehlerObjekt.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IVerkaufsErfassungMapper : IDatenMapper<VerkaufsErfassung>
    {
        ObservableCollection<VerkaufsErfassung> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien, int keyFili);

        /// <summary>
        /// An article position is identified by keyAgru, keyAaus and posRef within branch keyFili;
        /// the call returns an int stock figure for the booked quantity buchungsMenge.
        /// </summary>
        int ErmittleBestandNachVerkaufFuer(
            ServerParameter parameter,
            int keyAgru,
            byte keyAaus,
            byte posRef,
            int keyFili,
            int buchungsMenge);

        int ErmittleUmsatzNachRuecknahmeFuer(
            ServerParameter parameter, 
            int keyAgru, 
            byte keyAaus, 
            byte posRef, 
            int keyFili, 
            int buchungsMenge);

        FehlerObjekt PruefeBuchung(ServerParameter parameter, IUmsatzBuchung umsatz);

        /// <summary>
        /// Fetches rows for one article and branch without applying a stock filter.
        /// </summary>
        ObservableCollection<VerkaufsErfassung> HoleAlleFuerArtikelOhneBestandFilter(ServerParameter serverParameter, int keyAgru, byte keyAaus, int keyFili);
    }
}
