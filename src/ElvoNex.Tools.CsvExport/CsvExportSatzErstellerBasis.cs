/*
 * Supplies the field formatting for CSV lines that subclasses assemble in ErstelleZeileAus. Null
 * values become empty fields, numbers use _NumberFormat, and dates use an explicit format with the
 * invariant culture.
 */
using System;
using System.Globalization;

namespace ElvoNex.Tools.CsvExport
{
    /// <summary>
    /// Basis der CSV-Zeilen: Texte in Anführungszeichen (innere verdoppelt), Zahlen im Format der Unterklasse,
    /// fehlende Werte als leeres Feld.
    /// </summary>
    public abstract class CsvExportSatzErstellerBasis<T> : ICsvExportSatzErsteller<T>
    {
        /// <summary>
        /// Protected and settable, so a subclass can replace the invariant format, for example to
        /// get a decimal comma.
        /// </summary>
        protected NumberFormatInfo _NumberFormat = NumberFormatInfo.InvariantInfo;

        public abstract string ErstelleZeileAus(T export);

        protected string _FormatiereString(string wert)
        {
            // Example: a"b becomes "a""b". An empty string gives "", which stays distinct from the
            // empty field of null.
            return wert == null ? string.Empty : "\"" + wert.Replace("\"", "\"\"") + "\"";
        }

        protected string _FormatiereIntAsString(int? wert)
        {
            return wert.HasValue ? wert.Value.ToString(_NumberFormat) : string.Empty;
        }

        protected string _FormatiereDecimalAsString(decimal? wert)
        {
            return wert.HasValue ? wert.Value.ToString(_NumberFormat) : string.Empty;
        }

        protected string _FormatiereDateTimeAsString(DateTime? wert, string format)
        {
            return wert.HasValue ? wert.Value.ToString(format, CultureInfo.InvariantCulture) : string.Empty;
        }

        protected string _FormatiereByteAsString(byte? wert)
        {
            return wert.HasValue ? wert.Value.ToString(_NumberFormat) : string.Empty;
        }
    }
}
