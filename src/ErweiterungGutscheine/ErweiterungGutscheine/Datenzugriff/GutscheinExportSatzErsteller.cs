/*
 * Turns one voucher into one semicolon-separated CSV line for the export file. The constructor
 * builds a 24-slot format string and sets a number format with a comma as the decimal separator
 * and a dot as the group separator. ErstelleZeileAus fills those slots in a fixed column order
 * using the base class's string, number and date helpers. Dates are written as day.month.year, and
 * the lock timestamp also gets the time of day.
 */
using System;
using System.Globalization;
using ElvoNex.Tools.CsvExport;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GutscheinExportSatzErsteller : CsvExportSatzErstellerBasis<Gutschein>
    {
        /// <summary>
        /// Used for all date columns except the lock timestamp.
        /// </summary>
        private const string _Datumsformat = "dd.MM.yyyy";
        /// <summary>
        /// Used only for the lock column (Gesperrt), so that column keeps the time of day.
        /// </summary>
        private const string _DatumUndUhrzeitsformat = "dd.MM.yyyy HH:mm:ss";
        private readonly string _CsvFormat;

        /// <summary>
        /// Sets up the number format and the row template once, so each line only needs a single
        /// string.Format call.
        /// </summary>
        public GutscheinExportSatzErsteller()
        {
            _NumberFormat = new NumberFormatInfo
            {
                NumberDecimalSeparator = ",",
                NumberGroupSeparator = "."
            };

            // Builds "{0};{1};...;{23}". The loop leaves a trailing ';', which the Trim removes.
            // Trim cannot touch the start, because the string begins with '{'.
            _CsvFormat = "";
            int i;
            // The slot count must match the 24 values passed in ErstelleZeileAus. If there are
            // fewer values than slots, string.Format throws a FormatException.
            for (i = 0; i < 24; i++)
            {
                _CsvFormat = _CsvFormat + "{" + i + "};";
            }

            _CsvFormat = _CsvFormat.Trim(new[] {';'});
        }

        /// <summary>
        /// The order of the arguments below is the order of the CSV columns. Reordering, adding or
        /// removing a value means changing the slot count in the constructor and the file header to
        /// match.
        /// </summary>
        public override string ErstelleZeileAus(Gutschein exportCsv)
        {
            // A null voucher is replaced by an empty one, so a row of default values is written
            // instead of an exception being thrown.
            if (exportCsv == null)
            {
                exportCsv = new Gutschein();
            }
                // 1 'Status', 'Vorsatz', 'GutscheinNummer', 'Bezeichnung', 
            return string.Format(_CsvFormat,
                _FormatiereString(exportCsv.GutscheinStatusText),                       // 1
                _FormatiereString(exportCsv.Vorsatz),                               
                _FormatiereString(exportCsv.Nummer),                                
                _FormatiereString(exportCsv.GutscheinArtBezeichnung),               

                // 'Erstellt am', 'Gültig von', 'Gültig bis'
                _FormatiereDateTimeAsString(exportCsv.Erzeugt,              _Datumsformat),
                _FormatiereDateTimeAsString(exportCsv.GueltigVon,           _Datumsformat),
                _FormatiereDateTimeAsString(exportCsv.GueltigBis,           _Datumsformat),
                
                // 'Original Betrag', 'Eingelösetr Betrag', 'Eingelöst am'
                _FormatiereDecimalAsString(exportCsv.BetragErstellt),
                _FormatiereDecimalAsString(exportCsv.BetragEingeloest),
                _FormatiereDateTimeAsString(exportCsv.Eingeloest,           _Datumsformat),
                
                _FormatiereDecimalAsString(exportCsv.RestBetrag),                   // 10

                // 'KeyFili', 'KassKasse', 'Erstellt von', 'Verkauft an'
                _FormatiereDecimalAsString(exportCsv.Filiale),
                _FormatiereDecimalAsString(exportCsv.KassKasse),
                _FormatiereString(exportCsv.ErzeugtVonText),
                _FormatiereString(exportCsv.EingeloestVon),

                // 'KeyFiliEingeloest', 'KasseEingeloest', 'Eingelöst von PersKurz', 'Verkauft', 'Verkauft von PersKurz', 'Gesperrt am', 'Gesperrt von', 'Bemerkung'

                _FormatiereDecimalAsString(exportCsv.FiliEingeloest),
                _FormatiereIntAsString(exportCsv.KasseEingeloest),
                _FormatiereString(exportCsv.EingeloestVonPers),
                _FormatiereDateTimeAsString(exportCsv.Verkauft,             _Datumsformat),
                _FormatiereString(exportCsv.VerkauftAn),
                _FormatiereString(exportCsv.VerkauftVonPers),
                _FormatiereDateTimeAsString(exportCsv.Gesperrt,             _DatumUndUhrzeitsformat),
                _FormatiereString(exportCsv.GesperrtVonText),
                _FormatiereString(exportCsv.Bemerkung)
            );
        }

    }
}
