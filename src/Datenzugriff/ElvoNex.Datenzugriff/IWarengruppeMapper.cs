/*
 * CSV export for Warengruppe. The mapper fetches filtered rows or writes them to a file; the
 * writer prepares the file and emits the header, individual rows and any remaining lines.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public interface IWarengruppeExportSchreiber
    {
        void SchreibeDateikopf();
        void BereiteCsvExportVor(string datei);
        void SchreibeVorhandeneRestzeilen();
        void SchreibeCsvZeile(Warengruppe export);
    }

    public interface IWarengruppeMapper : IDatenMapper<Warengruppe>
    {
        /// <summary>
        /// Writes the filtered rows to the file named by datei and reports problems through a
        /// FehlerObjekt.
        /// </summary>
        FehlerObjekt ErmittelUndSchreibeDaten(ServerParameter serverParameter, IList<Filterkriterium> filter, string datei);

        ObservableCollection<Warengruppe> HoleAlleFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filter, int selectTop);
    }
}
