/*
 * Contract for a table mapper: it is handed a database access through InitialisiereMapper, turns
 * each IDataRecord into a data object, and reads lists of all rows, of filtered rows, a short list
 * or a text search limited to a number of hits. Writing covers single objects, lists, single
 * deletions (optionally with a given SQL statement) and deletion by filter criteria. Each read and
 * write takes the ServerParameter of the call; problems can be read from AktuelleFehlermeldungen.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Liest und schreibt die Datenobjekte einer Tabelle.
    /// </summary>
    public interface IDatenMapper<T> where T : IAbbildung
    {
        FehlerObjekt AktuelleFehlermeldungen { get; }

        void InitialisiereMapper(IDbZugriff dbZugriff);

        T ErzeugeDatenObjektAus(IDataRecord datensatz);

        ObservableCollection<T> HoleAlle(ServerParameter serverParameter);

        ObservableCollection<T> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);

        ObservableCollection<T> HoleKurzliste(ServerParameter serverParameter);

        /// <summary>
        /// The filter text is optional and defaults to an empty string.
        /// </summary>
        ObservableCollection<T> HoleSuchergebnis(ServerParameter serverParameter, string suchText, int maximaleAnzahlTreffer, string filter = "");

        void Speichere(ServerParameter serverParameter, T element);

        void SpeichereListe(ServerParameter serverParameter, IList<T> elemente);

        void Loesche(ServerParameter serverParameter, T element);

        void Loesche(ServerParameter serverParameter, T element, string sqlStatement);

        void LoescheFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien);
    }
}
