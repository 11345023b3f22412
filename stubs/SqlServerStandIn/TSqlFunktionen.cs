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
            verbindung.CreateFunction("GETDATE", () => DateTime.Now.ToString(DatumsFormat, CultureInfo.InvariantCulture), false);
            verbindung.CreateFunction("LEFT", (string text, long anzahl) => text == null ? null : text.Substring(0, (int)Math.Min(Math.Max(anzahl, 0), text.Length)));
            verbindung.CreateFunction("RIGHT", (string text, long anzahl) => text == null ? null : text.Substring(text.Length - (int)Math.Min(Math.Max(anzahl, 0), text.Length)));
            verbindung.CreateFunction("REPLICATE", (string text, long anzahl) => text == null ? null : string.Concat(Enumerable.Repeat(text, (int)Math.Max(anzahl, 0))));
            verbindung.CreateFunction("LEN", (string text) => text == null ? (int?)null : text.TrimEnd(' ').Length);
            verbindung.CreateFunction("PATINDEX", (string muster, string text) => text == null || muster == null ? (int?)null : Patindex(muster, text));
            verbindung.CreateFunction("TSQL_OBJEKTNAME", (string name) => name == null ? null : TSqlUmschreiber.EntferneSchema(name.Trim()).Trim('[', ']'));
            verbindung.CreateFunction("TSQL_DATUMZEIT", (object wert) => _AlsDatum(wert)?.ToString(DatumsFormat, CultureInfo.InvariantCulture));
            verbindung.CreateFunction("TSQL_DATUM", (object wert) => _AlsDatum(wert)?.Date.ToString(DatumsFormat, CultureInfo.InvariantCulture));
            verbindung.CreateFunction("TSQL_TEXT_MIT_STIL", (object wert, long stil) => _TextMitStil(wert, stil));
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

        private static DateTime? _AlsDatum(object wert)
        {
            if (wert == null || wert is DBNull) return null;
            string text = Convert.ToString(wert, CultureInfo.InvariantCulture);
            if (DateTime.TryParseExact(text, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var kompakt)) return kompakt;
            if (DateTime.TryParseExact(text, new[] { "dd.MM.yyyy", "dd.MM.yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out var deutsch)) return deutsch;
            return DateTime.Parse(text, CultureInfo.InvariantCulture);
        }

        private static string _TextMitStil(object wert, long stil)
        {
            if (wert == null || wert is DBNull) return null;
            if (!(wert is string) || !DateTime.TryParse((string)wert, CultureInfo.InvariantCulture, DateTimeStyles.None, out var datum))
            {
                return Convert.ToString(wert, CultureInfo.InvariantCulture);
            }
            switch (stil)
            {
                case 103: return datum.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                case 104: return datum.ToString("dd.MM.yyyy", CultureInfo.InvariantCulture);
                case 108: return datum.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                case 112: return datum.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                case 23: return datum.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                default: return datum.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
        }
    }
}
