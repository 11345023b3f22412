/*
 * Declares article searches by article number, order number, model, ident, remark and VedesAnr,
 * each taking a hit limit and returning an observable collection of ArtikelSuche. Most search
 * kinds come as a pair: a plain variant and an UndLieferant variant that adds a supplier key.
 */
using System.Collections.ObjectModel;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;

namespace ElvoNex.Datenzugriff
{
    public interface IArtikelSucheMapper : IDatenMapper<ArtikelSuche>
    {
        #region Methoden

        /// <summary>
        /// The article number search exists only with a supplier, and there is no plain variant.
        /// Here, as in every UndLieferant variant, keyLief is a string.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaArtikelnummerUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummer(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBestellnummerUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModell(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaModellUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdent(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaIdentUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkung(ServerParameter parameter, string suchText, int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaBemerkungUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        /// <summary>
        /// Unlike the others, this search takes the supplier key as an int and a nullable hit
        /// limit, and it receives three different numbers at once.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnisFuerVedes(
            ServerParameter serverParameter,
            string anr,
            string vedesAnr,
            string herstellerAnr,
            int keyLief,
            int? maximaleAnzahlTreffer);

        /// <summary>
        /// The plain and supplier variants of the VedesAnr search follow the same pattern as the
        /// pairs above.
        /// </summary>
        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaVedesAnr(
            ServerParameter parameter,
            string suchText,
            int maximaleAnzahlTreffer);

        ObservableCollection<ArtikelSuche> HoleSuchergebnisViaVedesAnrUndLieferant(
            ServerParameter parameter,
            string suchText,
            string keyLief,
            int maximaleAnzahlTreffer);

        #endregion Methoden
    }
}
