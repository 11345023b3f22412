/*
 * Writes voucher history entries as a semicolon-separated CSV export built on the shared CSV
 * writer base. The writer adds a quoted header line. The converter passes each entry through
 * unchanged, and the line builder turns one entry into one line of 18 fields in the header's
 * order. The mapper's export method prepares the file, writes the header, streams the rows and
 * then writes the remaining lines. The header must come after preparation and before any row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using ElvoNex.Implementationen;
using ElvoNex.Resourcen;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinHistorieExportSchreiber : CsvExportSchreiberBasis<GutscheinHistorie, GutscheinHistorie>, IGutscheinHistorieExportSchreiber
    {
        /// <summary>
        /// Wires the pass-through converter and the voucher line builder, leaving file, directory
        /// and zip handling to the base defaults.
        /// </summary>
        public GutscheinHistorieExportSchreiber()
            : this(new GutscheinHistorieExportCsvWandler(),
                   new GutscheinHistorieExportSatzErsteller())
        { }

        public GutscheinHistorieExportSchreiber(ICsvWandler<GutscheinHistorie, GutscheinHistorie> exportWandler, ICsvExportSatzErsteller<GutscheinHistorie> csvExportSatzErsteller) : base(exportWandler, csvExportSatzErsteller)
        { }

        public GutscheinHistorieExportSchreiber(ICsvWandler<GutscheinHistorie, GutscheinHistorie> exportWandler, ICsvExportSatzErsteller<GutscheinHistorie> csvExportSatzErsteller, IVerzeichnisBasisOperationen verzeichnisBasisOperationen, IDateiBasisOperationen dateiBasisOperationen, IDateiSchreiber dateiSchreiber, IDateiZipper dateiZipper) : base(exportWandler, csvExportSatzErsteller, verzeichnisBasisOperationen, dateiBasisOperationen, dateiSchreiber, dateiZipper)
        { }

        public void SchreibeDateikopf()
        {
            List<string> kopfZeile = _ErstelleDateikopfFuer();
            // The header goes to the temporary export file held by the base, written with
            // Encoding.Default.
            _DateiSchreiber.Schreibe(kopfZeile, _TempExportdatei, Encoding.Default);
        }

        private List<string> _ErstelleDateikopfFuer()
        {
            // There are 18 header texts, the same count and order as the placeholders in the line
            // format, so each column heading sits above its field.
            List<string> kopfTexte = new List<string>
                                {
                                    StaticsResourcen.Resourcen["Aktion"],
                                    StaticsResourcen.Resourcen["Vorsatz"],
                                    StaticsResourcen.Resourcen["Nummer"],
                                    StaticsResourcen.Resourcen["Gutscheinart"],
                                    StaticsResourcen.Resourcen["GueltigVon"],
                                    StaticsResourcen.Resourcen["Gueltig_bis"],
                                    StaticsResourcen.Resourcen["Buchungsdatum"],
                                    StaticsResourcen.Resourcen["Uhrzeit"],
                                    StaticsResourcen.Resourcen["Filiale"],
                                    StaticsResourcen.Resourcen["Kasse"],
                                    StaticsResourcen.Resourcen["Bonnr"],
                                    StaticsResourcen.Resourcen["Bonposition"],
                                    StaticsResourcen.Resourcen["Betrag"],
                                    StaticsResourcen.Resourcen["Wert"],
                                    StaticsResourcen.Resourcen["Kunde"],
                                    StaticsResourcen.Resourcen["Personal"], 
                                    StaticsResourcen.Resourcen["Benutzer"],
                                    StaticsResourcen.Resourcen["Bemerkung"]
                                };

            // Each text is wrapped in double quotes and joined with ";", so A and B give "A";"B"
            // as a single line.
            List<string> ergebnisZeilen = new List<string> { "\"" + string.Join("\";\"", kopfTexte) + "\"" };
            return ergebnisZeilen;
        }
    }

    public class GutscheinHistorieExportCsvWandler : CsvWandlerBasis<GutscheinHistorie, GutscheinHistorie>
    {
        protected override GutscheinHistorie _Wandle(GutscheinHistorie export)
        {
            // Export rows need no conversion, so the same entry is returned.
            return export;
        }
    }

    public class GutscheinHistorieExportSatzErsteller : CsvExportSatzErstellerBasis<GutscheinHistorie>
    {
        /// <summary>
        /// The date-only format is used for the two validity dates and for the date part of
        /// Buchungsdatum.
        /// </summary>
        private const string _Datumsformat = "dd.MM.yyyy";
        private const string _DatumUndUhrzeitsformat = "dd.MM.yyyy HH:mm:ss";
        private const string _Uhrzeitsformat = "HH:mm:ss";

        private readonly string _CsvFormat;

        // Typen: Konstruktor

        public GutscheinHistorieExportSatzErsteller()
        {
            // Decimal comma and dot grouping, so decimals are written in the German style the
            // Excel-style readers of the file expect.
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = "."
            };

            _CsvFormat = "";

            // The loop produces "{0};{1};…;{17};" and Trim drops the final ";", leaving 18
            // placeholders separated by 17 semicolons.
            for (int i = 0; i < 18; i++)
            {
                _CsvFormat += "{" + i + "};";
            }
            _CsvFormat = _CsvFormat.Trim(';');
        }

        // Typen: CsvExportSatzErstellerBasis

        public override string ErstelleZeileAus(GutscheinHistorie exportCsv)
        {
            // A null entry still yields a line, built from a default GutscheinHistorie, instead of
            // throwing.
            if (exportCsv == null)
            {
                exportCsv = new GutscheinHistorie();
            }

            // Field order follows the header. Buchungsdatum fills both the date and time columns,
            // and Kassenbonnummer fills the "Bonnr" column. VkIstGesamt fills "Betrag" and
            // RestBetrag fills "Wert". Filiale is formatted as a decimal.
            return String.Format(_CsvFormat,

                _FormatiereString(exportCsv.AktionText),
                _FormatiereString(exportCsv.Vorsatz),
                _FormatiereString(exportCsv.Nummer),
                _FormatiereString(exportCsv.GutscheinArtBezeichnung),
                _FormatiereDateTimeAsString(exportCsv.GueltigVon, _Datumsformat),
                _FormatiereDateTimeAsString(exportCsv.GueltigBis, _Datumsformat),
                _FormatiereDateTimeAsString(exportCsv.Buchungsdatum, _Datumsformat),
                _FormatiereDateTimeAsString(exportCsv.Buchungsdatum, _Uhrzeitsformat),
                _FormatiereDecimalAsString(exportCsv.Filiale),
                _FormatiereIntAsString(exportCsv.Kasse),
                _FormatiereString(exportCsv.Kassenbonnummer),
                _FormatiereIntAsString(exportCsv.Bonposition),
                _FormatiereDecimalAsString(exportCsv.VkIstGesamt),
                _FormatiereDecimalAsString(exportCsv.RestBetrag),
                _FormatiereString(exportCsv.Kunde),
                _FormatiereString(exportCsv.Personal),
                _FormatiereString(exportCsv.Benutzer),
                _FormatiereString(exportCsv.Bemerkung)
            );
        }
    }
}
