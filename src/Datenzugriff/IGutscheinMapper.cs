/*
 * Extends IDatenMapper for Gutschein with bulk creation from an observable collection, single
 * creation with a suffix string, matching lock and unlock calls over a list, a filtered export to
 * a file, and a filtered read capped by selectTop.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElvoNex.Resourcen;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IGutscheinMapper : IDatenMapper<Gutschein>
    {
        void ErzeugeNeueGutscheine(ServerParameter serverParameter, ObservableCollection<Gutschein> listeGutscheine);
        /// <summary>
        /// Of the creation and lock calls, this is the only one that returns a value, a string.
        /// </summary>
        string ErzeugeNeuenGutscheinFuerWebService(ServerParameter serverParameter, Gutschein gutschein, string suffix);
        void GutscheineSperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine);
        void GutscheineEntsperren(ServerParameter serverParameter, IList<Gutschein> listeGutscheine);
        FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei);
        ObservableCollection<Gutschein> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filter, int selectTop);
    }
}
