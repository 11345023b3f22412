// Stand-in für SQL Server: schreibt die T-SQL-Formen, die die Statements der Bibliothek verwenden,
// in die Formen von SQLite um. Zeichenkettenliterale und Kommentare bleiben dabei unberührt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSqlUmschreiber
    {
        private const char _Marke = '\u0001';
        private const RegexOptions _Optionen = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        public static string SchreibeUm(string sql, IEnumerable<string> parameterNamen = null)
        {
            var literale = new List<string>();
            string code = _Maskiere(sql, literale);

            code = Regex.Replace(code, @"\bWITH\s*\(\s*NOLOCK\s*\)|\(\s*NOLOCK\s*\)", " ", _Optionen);
            code = Regex.Replace(code, @"\bIF\s+EXISTS\s*\((?:[^()]|\((?:[^()]|\([^()]*\))*\))*\)\s*DROP\s+TABLE\s+", "DROP TABLE IF EXISTS ", _Optionen);
            code = Regex.Replace(code, @"\bIF\s+OBJECT_ID\s*\([^)]*\)\s+IS\s+NOT\s+NULL\s+DROP\s+TABLE\s+", "DROP TABLE IF EXISTS ", _Optionen);
            code = EntferneSchema(code);
            code = Regex.Replace(code, @"\btempdb\.\.", "", _Optionen);
            code = Regex.Replace(code, @"(?<![\w@\[])(##?[A-Za-z_]\w*)", "[$1]");
            code = Regex.Replace(code, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", _Optionen);
            code = Regex.Replace(code, @"\bISNULL\s*\(", "IFNULL(", _Optionen);
            code = Regex.Replace(code, @"\bDATEDIFF\s*\(\s*(\w+)\s*,", "DATEDIFF('$1',", _Optionen);
            code = _SchreibeConvertUm(code);
            code = _SchreibeTopUm(code);
            code = Regex.Replace(code, "(" + _Marke + @"\d+" + _Marke + @")\s*\+", "$1 ||");
            code = Regex.Replace(code, @"\+\s*(?=" + _Marke + @"\d+" + _Marke + ")", "|| ");

            if (parameterNamen != null)
            {
                var namen = parameterNamen.GroupBy(n => n, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
                code = Regex.Replace(code, @"(?<!@)@\w+", m => namen.TryGetValue(m.Value, out var name) ? name : m.Value);
            }

            return _Demaskiere(code, literale);
        }

        /// <summary>Schreibt das Schema um: Zeichenkettenspalten vergleichen wie in SQL Server ohne Beachtung der Groß-/Kleinschreibung.</summary>
        public static string SchreibeSchemaUm(string schema)
        {
            string code = Regex.Replace(schema, @"^\s*GO\s*$", "", _Optionen | RegexOptions.Multiline);
            code = SchreibeUm(code);
            code = Regex.Replace(code, @"\(\s*max\s*\)", "", _Optionen);
            return Regex.Replace(code, @"\b(n?varchar|n?char|n?text)\b(\s*\(\s*(\d+|max)\s*\))?", "$0 COLLATE NOCASE", _Optionen);
        }

        public static string EntferneSchema(string code)
        {
            return Regex.Replace(code, @"(\[dbo\]|\bdbo)\.", "", _Optionen);
        }

        private static string _Maskiere(string sql, List<string> literale)
        {
            var code = new StringBuilder();
            for (int i = 0; i < sql.Length; i++)
            {
                char zeichen = sql[i];
                if (zeichen == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
                {
                    int ende = sql.IndexOf('\n', i);
                    i = ende < 0 ? sql.Length : ende - 1;
                }
                else if (zeichen == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
                {
                    int ende = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = ende < 0 ? sql.Length : ende + 1;
                    code.Append(' ');
                }
                else if (zeichen == '\'')
                {
                    int ende = i + 1;
                    while (ende < sql.Length && !(sql[ende] == '\'' && (ende + 1 >= sql.Length || sql[ende + 1] != '\''))) ende += sql[ende] == '\'' ? 2 : 1;
                    if (code.Length > 0 && (code[code.Length - 1] == 'N' || code[code.Length - 1] == 'n') && (code.Length == 1 || !char.IsLetterOrDigit(code[code.Length - 2]) && code[code.Length - 2] != '_'))
                    {
                        code.Length--;
                    }
                    literale.Add(sql.Substring(i, Math.Min(ende, sql.Length - 1) - i + 1));
                    code.Append(_Marke).Append(literale.Count - 1).Append(_Marke);
                    i = ende;
                }
                else code.Append(zeichen);
            }
            return code.ToString();
        }

        private static string _Demaskiere(string code, List<string> literale)
        {
            return Regex.Replace(code, _Marke + @"(\d+)" + _Marke, m => literale[int.Parse(m.Groups[1].Value)]);
        }

        /// <summary>Position der schließenden Klammer bzw. des Endes der Ebene, die bei start beginnt.</summary>
        private static int _EndeDerEbene(string code, int start, List<int> kommas = null)
        {
            int tiefe = 0;
            for (int i = start; i < code.Length; i++)
            {
                if (code[i] == '(') tiefe++;
                else if (code[i] == ')') { if (tiefe == 0) return i; tiefe--; }
                else if (code[i] == ';' && tiefe == 0) return i;
                else if (code[i] == ',' && tiefe == 0) kommas?.Add(i);
            }
            return code.Length;
        }

        private static string _SchreibeConvertUm(string code)
        {
            while (true)
            {
                var treffer = Regex.Matches(code, @"\bCONVERT\s*\(", _Optionen).Cast<Match>().LastOrDefault();
                if (treffer == null) return code;
                int start = treffer.Index + treffer.Length;
                var kommas = new List<int>();
                int ende = _EndeDerEbene(code, start, kommas);
                kommas.Add(ende);
                string typ = code.Substring(start, kommas[0] - start).Trim();
                string ausdruck = code.Substring(kommas[0] + 1, kommas[1] - kommas[0] - 1).Trim();
                string stil = kommas.Count > 2 ? code.Substring(kommas[1] + 1, kommas[2] - kommas[1] - 1).Trim() : null;
                string basis = Regex.Match(typ, @"^\w+").Value.ToLowerInvariant();
                string ersatz;
                switch (basis)
                {
                    case "int": case "smallint": case "tinyint": case "bigint": case "bit":
                        ersatz = "CAST(" + ausdruck + " AS INTEGER)"; break;
                    case "decimal": case "numeric": case "money": case "float": case "real":
                        ersatz = "CAST(" + ausdruck + " AS REAL)"; break;
                    case "datetime": case "smalldatetime": case "datetime2":
                        ersatz = "TSQL_DATUMZEIT(" + ausdruck + ")"; break;
                    case "date":
                        ersatz = "TSQL_DATUM(" + ausdruck + ")"; break;
                    default:
                        ersatz = stil == null ? "CAST(" + ausdruck + " AS TEXT)" : "TSQL_TEXT_MIT_STIL(" + ausdruck + ", " + stil + ")"; break;
                }
                code = code.Substring(0, treffer.Index) + ersatz + code.Substring(Math.Min(ende + 1, code.Length));
            }
        }

        private static string _SchreibeTopUm(string code)
        {
            var top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*([^)]+?)\s*\)|(\d+|@\w+))(\s+PERCENT)?", _Optionen);
            while (true)
            {
                var treffer = top.Match(code);
                if (!treffer.Success) return code;
                string anzahl = treffer.Groups[2].Success ? treffer.Groups[2].Value : treffer.Groups[3].Value;
                string kopf = "SELECT" + treffer.Groups[1].Value + " ";
                int ende = _EndeDerEbene(code, treffer.Index + treffer.Length);
                code = code.Substring(0, treffer.Index) + kopf + code.Substring(treffer.Index + treffer.Length, ende - treffer.Index - treffer.Length)
                       + " LIMIT " + anzahl + " " + code.Substring(ende);
            }
        }
    }
}
