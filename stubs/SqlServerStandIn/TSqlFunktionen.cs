// Stand-in für SQL Server: die T-SQL-Funktionen der Bibliothek, als SQLite-Funktionen registriert.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    internal static class TSqlFunktionen
    {
        internal const string DatumsFormat = "yyyy-MM-dd HH:mm:ss.fff";

        public static void Registriere(SqliteConnection verbindung)
        {
            // This returns the current local time as text in DatumsFormat, whereas GETDATE in SQL
            // Server returns a datetime value.
            verbindung.CreateFunction("GETDATE", () => DateTime.Now.ToString(DatumsFormat, CultureInfo.InvariantCulture), false);
            // A negative count gives an empty string here, whereas LEFT and RIGHT in SQL Server
            // raise an error.
            verbindung.CreateFunction("LEFT", (string text, long anzahl) => text == null ? null : text.Substring(0, (int)Math.Min(Math.Max(anzahl, 0), text.Length)));
            verbindung.CreateFunction("RIGHT", (string text, long anzahl) => text == null ? null : text.Substring(text.Length - (int)Math.Min(Math.Max(anzahl, 0), text.Length)));
            // A negative count gives an empty string here, whereas REPLICATE in SQL Server returns
            // NULL.
            verbindung.CreateFunction("REPLICATE", (string text, long anzahl) => text == null ? null : string.Concat(Enumerable.Repeat(text, (int)Math.Max(anzahl, 0))));
            verbindung.CreateFunction("LEN", (string text) => text == null ? (int?)null : text.TrimEnd(' ').Length);
            verbindung.CreateFunction("PATINDEX", (string muster, string text) => text == null || muster == null ? (int?)null : Patindex(muster, text));
            verbindung.CreateFunction("CHARINDEX", (string gesucht, string text) => text == null || gesucht == null ? (int?)null : Charindex(gesucht, text, 1));
            verbindung.CreateFunction("CHARINDEX", (string gesucht, string text, long start) => text == null || gesucht == null ? (int?)null : Charindex(gesucht, text, start));
            verbindung.CreateFunction("TSQL_OBJEKTNAME", (string name) => name == null ? null : TSqlUmschreiber.EntferneSchema(name.Trim()).Trim('[', ']'));
            verbindung.CreateFunction("TSQL_DATUMZEIT", (object wert) => _AlsDatum(wert)?.ToString(DatumsFormat, CultureInfo.InvariantCulture));
            verbindung.CreateFunction("TSQL_DATUM", (object wert) => _AlsDatum(wert)?.Date.ToString(DatumsFormat, CultureInfo.InvariantCulture));
            verbindung.CreateFunction("TSQL_TEXT_MIT_STIL", (object wert, long stil) => _TextMitStil(wert, stil));
            verbindung.CreateFunction("TSQL_TEXT", (object wert) => _AlsText(wert));
            verbindung.CreateFunction("TSQL_DATEPART", (string teil, object wert) => _AlsDatum(wert) is DateTime datum ? (long?)_Datumsteil(teil, datum) : null);
            verbindung.CreateFunction("TSQL_DATEADD", (string teil, long anzahl, object wert) => _AlsDatum(wert) is DateTime datum ? _Addiere(teil, anzahl, datum).ToString(DatumsFormat, CultureInfo.InvariantCulture) : null);
            verbindung.CreateFunction("DATEDIFF", (string einheit, object von, object bis) => _Datumsdifferenz(einheit, _AlsDatum(von), _AlsDatum(bis)));
            verbindung.CreateFunction("KEY_GUID", (string name) => name == null ? null : SymmetrischeSchluessel.GuidFuer(name).ToString("D").ToUpperInvariant());
            verbindung.CreateFunction("TSQL_ENCRYPTBYKEY", (long sitzung, object keyGuid, object wert) => SymmetrischeSchluessel.Verschluessele(sitzung, keyGuid, wert));
            verbindung.CreateFunction("TSQL_DECRYPTBYKEY", (long sitzung, object wert) => SymmetrischeSchluessel.Entschluessele(sitzung, wert));
        }

        /// <summary>Position (ab 1) des ersten Treffers eines LIKE-Musters wie in SQL Server, 0 ohne Treffer.</summary>
        internal static int Patindex(string muster, string text)
        {
            bool vorn = muster.StartsWith("%");
            bool hinten = muster.EndsWith("%") && muster.Length > 1;
            string kern = muster.Substring(vorn ? 1 : 0, muster.Length - (vorn ? 1 : 0) - (hinten ? 1 : 0));
            string regex = (vorn ? "" : "^") + LikeAlsRegex(kern) + (hinten ? "" : "$");
            var treffer = Regex.Match(text, regex, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return treffer.Success ? treffer.Index + 1 : 0;
        }

        /// <summary>Position (ab 1) eines Textes in einem anderen ab einer Startposition wie CHARINDEX in SQL Server, 0 ohne Treffer.</summary>
        internal static int Charindex(string gesucht, string text, long start)
        {
            if (gesucht.Length == 0)
            {
                return 0;
            }
            int ab = start < 1 ? 0 : (int)Math.Min(start - 1, text.Length);
            return text.IndexOf(gesucht, ab, StringComparison.OrdinalIgnoreCase) + 1;
        }

        internal static string LikeAlsRegex(string muster)
        {
            var regex = new StringBuilder();
            for (int i = 0; i < muster.Length; i++)
            {
                char zeichen = muster[i];
                if (zeichen == '%') regex.Append(".*?");
                else if (zeichen == '_') regex.Append('.');
                else if (zeichen == '[')
                {
                    int ende = muster.IndexOf(']', i + 1);
                    string klasse = muster.Substring(i + 1, ende - i - 1);
                    regex.Append('[').Append(klasse.StartsWith("^") ? "^" + Regex.Escape(klasse.Substring(1)).Replace("\\-", "-") : Regex.Escape(klasse).Replace("\\-", "-")).Append(']');
                    i = ende;
                }
                else regex.Append(Regex.Escape(zeichen.ToString()));
            }
            return regex.ToString();
        }

        /// <summary>Der Teil eines Datums wie DATEPART in SQL Server; die Bibliothek fragt nur das Jahr ab.</summary>
        private static long _Datumsteil(string teil, DateTime datum)
        {
            // Only YEAR is accepted, and any other part throws NotSupportedException, while
            // DATEPART in SQL Server handles every date part.
            _PruefeEinheit("DATEPART", teil, "YEAR");
            return datum.Year;
        }

        private static DateTime _Addiere(string teil, long anzahl, DateTime datum)
        {
            // Only DAY is accepted, while DATEADD in SQL Server supports all date parts.
            _PruefeEinheit("DATEADD", teil, "DAY");
            return datum.AddDays(anzahl);
        }

        private static void _PruefeEinheit(string funktion, string einheit, string unterstuetzt)
        {
            if (!string.Equals(einheit, unterstuetzt, StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException(funktion + " " + einheit);
            }
        }

        private static DateTime? _AlsDatum(object wert)
        {
            if (wert == null || wert is DBNull) return null;
            string text = Convert.ToString(wert, CultureInfo.InvariantCulture);
            if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var kompakt)) return kompakt;
            if (DateTime.TryParseExact(text, new[] { "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var deutsch)) return deutsch;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        /// <summary>Ein Wert als Text wie CONVERT(VARCHAR, …): eine ganze Dezimalzahl ohne Nachkommastellen.</summary>
        private static string _AlsText(object wert)
        {
            if (wert == null || wert is DBNull) return null;
            if (wert is double zahl && zahl == Math.Floor(zahl) && Math.Abs(zahl) < 1e15) return ((long)zahl).ToString(CultureInfo.InvariantCulture);
            return Convert.ToString(wert, CultureInfo.InvariantCulture);
        }

        /// <summary>Anzahl der überschrittenen Grenzen der Einheit zwischen zwei Zeitpunkten, wie DATEDIFF in SQL Server.</summary>
        private static long? _Datumsdifferenz(string einheit, DateTime? von, DateTime? bis)
        {
            if (von == null || bis == null) return null;
            // Only DAY is accepted, while DATEDIFF in SQL Server supports all date parts.
            _PruefeEinheit("DATEDIFF", einheit, "DAY");
            return (long)(bis.Value.Date - von.Value.Date).TotalDays;
        }

        private static string _TextMitStil(object wert, long stil)
        {
            if (wert == null || wert is DBNull) return null;
            if (!(wert is string) || !DateTime.TryParse((string)wert, CultureInfo.InvariantCulture, DateTimeStyles.None, out var datum))
            {
                return Convert.ToString(wert, CultureInfo.InvariantCulture);
            }
            // Only style 104 is converted and other styles throw, while CONVERT in SQL Server
            // accepts many date styles.
            if (stil != 104)
            {
                throw new NotSupportedException("CONVERT Stil " + stil);
            }
            return datum.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
        }
    }
}
