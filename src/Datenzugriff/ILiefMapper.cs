/*
 * Extends IDatenMapper for Lief with lookups by one ILN or a list of ILNs, a single load by
 * keyLief, filtered and e-mail reads, a decimal maximum, and a listing for article import.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface ILiefMapper : IDatenMapper<Lief>
    {
        IList<Lief> HoleAlleFuerArtikelImport(ServerParameter serverParameter);
        IList<Lief> HoleFuerIln(ServerParameter serverParameter, string iln);
        IList<Lief> HoleFuerIlnListe(ServerParameter serverParameter, IList<string> listeIln);
        Lief LadeEinen(ServerParameter serverParameter, int keyLief);
        decimal ErmittleMaxLieferantennummer(ServerParameter serverParameter);
        ObservableCollection<Lief> HoleAlleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
        /// <summary>
        /// Returns an int instead of nothing, and takes the target as an int keyLief.
        /// </summary>
        int SetzeLoeschKennzeichenBei(ServerParameter serverParameter, int keyLief);
        /// <summary>
        /// Takes keyLief values as strings, unlike the int in LadeEinen, plus a bool istRetoure.
        /// </summary>
        ObservableCollection<Lief> HoleAlleLieferantenMitEmailadresse(ServerParameter serverParameter, IList<string> listeKeyLiefs, bool istRetoure);
    }
}
