/*
 * Extends IDatenMapper for Kund with lookups by address, e-mail, customer number and filter, a
 * duplicate search, a decimal value per keyKund, and a public builder from a data row. The results
 * come as ObservableCollection, IList or a single Kund depending on the member.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;
using System.Collections.ObjectModel;

namespace ElvoNex.Datenzugriff
{
    public interface IKundMapper : IDatenMapper<Kund>
    {
        /// <summary>
        /// Returns a collection of Kund and takes only server parameters.
        /// </summary>
        ObservableCollection<Kund> ErmittleMaxKundKundFuer(ServerParameter serverParameter);
        ObservableCollection<Kund> ErmittleKundenFuerAdresse(ServerParameter parameter, Adre adresse);
        ObservableCollection<Kund> ErmittleKundenFuerEmail(ServerParameter parameter, string email);
        Kund HoleKundeFuerKundenNr(ServerParameter serverParameter, int kundNr);
        decimal ErmittleNochOffenenGwvWertFuer(ServerParameter serverParameter, int keyKund);
        Kund ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(ServerParameter parameter, int kundKeyKund);
        /// <summary>
        /// IDataRecord is written fully qualified because System.Data is not imported in this file.
        /// </summary>
        Kund ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz);
        ObservableCollection<Kund> ErmittleKundendubletten(ServerParameter serverParameter, int keyKund);
        IList<Kund> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }

}
