/*
 * Writes the header line of a CSV export of Gutschein records, while the base class turns records
 * into rows through the injected converter and record builder. The header is built from 24
 * localized column labels looked up in StaticsResourcen. They are joined into one quoted,
 * semicolon-separated line and written to the base class's temporary export file.
 */
using ElvoNex.Tools;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;
using System.Collections.Generic;
using System.Text;

using ElvoNex.Resourcen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinExportSchreiber : CsvExportSchreiberBasis<Gutschein, Gutschein>, IGutscheinExportSchreiber
    {
        /// <summary>
        /// Wires in the default converter and record builder. The other constructors let callers
        /// supply these, and the last one also the directory, file, writer and zip operations.
        /// </summary>
        public GutscheinExportSchreiber()
            : this(new GutscheinExportCsvWandler(), new GutscheinExportSatzErsteller())
        {
        }

        public GutscheinExportSchreiber(ICsvWandler<Gutschein, Gutschein> exportWandler, ICsvExportSatzErsteller<Gutschein> csvExportSatzErsteller) 
            :base(exportWandler, csvExportSatzErsteller)
        {
        }

        public GutscheinExportSchreiber(ICsvWandler<Gutschein, Gutschein> exportWandler, ICsvExportSatzErsteller<Gutschein> csvExportSatzErsteller, Implementationen.IVerzeichnisBasisOperationen verzeichnisBasisOperationen,
            Implementationen.IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, Implementationen.IDateiZipper dateiZipper)
            :base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        {
        }


        /// <summary>
        /// The header is written with Encoding.Default, the platform's default text encoding, so
        /// how non-ASCII letters in the labels come out depends on that encoding.
        /// </summary>
        public void SchreibeDateikopf()
        {
            List<string> datenSaetze = this._ErstelleDateikopfFuer();
            _DateiSchreiber.Schreibe(datenSaetze, _TempExportdatei, Encoding.Default);
        }

        private List<string> _ErstelleDateikopfFuer()
        {
            List<string> pstZeilen = new List<string>() { StaticsResourcen.Resourcen["Status"], StaticsResourcen.Resourcen["Vorsatz"], StaticsResourcen.Resourcen["Nummer"], 
                                                                StaticsResourcen.Resourcen["Gutscheinart"], StaticsResourcen.Resourcen["Ausgestellt"], StaticsResourcen.Resourcen["GueltigVon"],
                                                                StaticsResourcen.Resourcen["Gueltig_bis"], StaticsResourcen.Resourcen["Betrag"], StaticsResourcen.Resourcen["EingBetrag"], 
                                                                StaticsResourcen.Resourcen["Eingeloest"], StaticsResourcen.Resourcen["Restbetrag"], StaticsResourcen.Resourcen["Filiale"],
                                                                StaticsResourcen.Resourcen["Kasse"], StaticsResourcen.Resourcen["AusgVon"], StaticsResourcen.Resourcen["EingVonKunde"],
                                                                StaticsResourcen.Resourcen["EingInFiliale"], StaticsResourcen.Resourcen["EingAnKasse"], StaticsResourcen.Resourcen["EingVonPers"],
                                                                StaticsResourcen.Resourcen["Verkauft"], StaticsResourcen.Resourcen["VerkauftAn"], StaticsResourcen.Resourcen["VerkauftVonPers"],
                                                                StaticsResourcen.Resourcen["Gesperrt"], StaticsResourcen.Resourcen["GespDurch"], StaticsResourcen.Resourcen["Bemerkung"] };
            // Each label is wrapped in double quotes and the labels are separated by semicolons,
            // so labels A and B give "A";"B". The returned list holds exactly one line.
            List<string> result = new List<string>() { { string.Format("\"{0}\"", string.Join("\";\"", pstZeilen)) } };
            return result;
        }
    }
}
