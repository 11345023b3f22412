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

        public static string SchreibeUm(string sql, IEnumerable<string> parameterNamen = null, long sitzung = 0)
        {
            var literale = new List<string>();
            string code = _Maskiere(sql, literale);
            // The name after BEGIN TRAN is dropped, and every BEGIN TRAN becomes the same
            // savepoint tsql_transaktion. In SQL Server it starts a transaction that keeps its
            // name.
            code = Regex.Replace(code, @"\bBEGIN\s+TRAN(?:SACTION)?\b(?:[ \t]+[@\w]+)?", "SAVEPOINT tsql_transaktion", _Optionen);
            code = Regex.Replace(code, @"\bCOMMIT\s+TRAN(?:SACTION)?\b(?:[ \t]+[@\w]+)?", "RELEASE tsql_transaktion", _Optionen);
            code = Regex.Replace(code, @"\b(?:NON)?CLUSTERED\b", "", _Optionen);
            // SET XACT_ABORT ON is only removed. In SQL Server this setting rolls back the whole
            // open transaction on a runtime error, and nothing here has that effect.
            code = Regex.Replace(code, @"\bSET\s+XACT_ABORT\s+ON\b", "", _Optionen);
            code = _SchreibeVariablenUm(code);
            code = Regex.Replace(code, @"\b(ENCRYPTBYKEY|DECRYPTBYKEY)\s*\(", m => "TSQL_" + m.Groups[1].Value.ToUpperInvariant() + "(" + sitzung + ", ", _Optionen);

            // Table hints are removed, so NOLOCK, UPDLOCK and HOLDLOCK have none of the locking or
            // isolation effects they have in SQL Server.
            code = Regex.Replace(code, @"\bWITH\s*\(\s*(?:NOLOCK|UPDLOCK|HOLDLOCK)(?:\s*,\s*(?:NOLOCK|UPDLOCK|HOLDLOCK))*\s*\)|\(\s*NOLOCK\s*\)", " ", _Optionen);
            // Whatever the EXISTS subquery tests is thrown away, and the table is dropped whenever
            // it exists. In SQL Server the subquery's own result decides whether DROP TABLE runs.
            code = Regex.Replace(code, @"\bIF\s+EXISTS\s*\((?:[^()]|\((?:[^()]|\([^()]*\))*\))*\)\s*DROP\s+TABLE\s+([^\s;]+);?", "DROP TABLE IF EXISTS $1;", _Optionen);
            // The OBJECT_ID argument is thrown away here too, so only the existence of the table
            // after DROP TABLE decides. SQL Server tests the object named in OBJECT_ID.
            code = Regex.Replace(code, @"\bIF\s+OBJECT_ID\s*\([^)]*\)\s+IS\s+NOT\s+NULL\s+DROP\s+TABLE\s+", "DROP TABLE IF EXISTS ", _Optionen);
            code = Regex.Replace(code, @"^\s*IF\s+(EXISTS\s*\((?:[^()]|\((?:[^()]|\([^()]*\))*\))*\))\s*BEGIN\s+(SELECT\b.*?);?\s*END\s*;?\s*$", "SELECT * FROM ($2) WHERE $1", _Optionen | RegexOptions.Singleline);
            code = Regex.Replace(code, @"\bsys\.objects\b", "(SELECT rowid AS object_id, name, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE type END AS type FROM sqlite_master)", _Optionen);
            // COLLATE database_default always becomes case-insensitive NOCASE. SQL Server uses the
            // database's default collation, which can be case-sensitive.
            code = Regex.Replace(code, @"\bCOLLATE\s+database_default\b", "COLLATE NOCASE", _Optionen);
            code = EntferneSchema(code);
            code = Regex.Replace(code, @"\bOBJECT_ID\s*\(\s*(" + _Marke + @"\d+" + _Marke + @")\s*\)", "(SELECT rowid FROM sqlite_master WHERE name = TSQL_OBJEKTNAME($1))", _Optionen);
            code = Regex.Replace(code, @"\bsysobjects\b", "(SELECT rowid AS id, name, CASE type WHEN 'table' THEN 'U' WHEN 'view' THEN 'V' ELSE type END AS xtype FROM sqlite_master)", _Optionen);
            code = Regex.Replace(code, @"\btempdb\.\.", "", _Optionen);
            code = Regex.Replace(code, @"(?<![\w@\[#])(##?[A-Za-z_]\w*)", "[$1]");
            // SELECT … INTO becomes a plain CREATE TABLE … AS SELECT, so a #name or ##name target
            // is an ordinary table called [#name], not a TEMP table. In SQL Server a local
            // temporary table belongs to its session and is dropped when the session ends.
            code = Regex.Replace(code, @"\bSELECT\s+((?:(?!\bSELECT\b|\bINTO\b|;).)*?)\s+INTO\s+(\[[^\]]+\]|\w+)\s+(?=FROM\b)", "CREATE TABLE $2 AS SELECT $1 ", _Optionen | RegexOptions.Singleline);
            code = Regex.Replace(code, @"\bINSERT\s+(?!INTO\b)", "INSERT INTO ", _Optionen);
            code = Regex.Replace(code, @"\bISNULL\s*\(", "IFNULL(", _Optionen);
            code = _SchreibeTextverkettungUm(code);
            code = Regex.Replace(code, @"\b(DATEPART|DATEADD)\s*\(\s*(\w+)\s*,", "TSQL_$1('$2',", _Optionen);
            code = Regex.Replace(code, @"\b(n?varchar)\s*\(\s*max\s*\)", "$1", _Optionen);
            code = Regex.Replace(code, @"\bDATEDIFF\s*\(\s*(\w+)\s*,", "DATEDIFF('$1',", _Optionen);
            code = _SchreibeConvertUm(code);
            code = _QualifiziereJoinSpalten(code);
            code = _SchreibeTopUm(code);
            code = _SchreibeSpaltenzuweisungenUm(code);
            code = _TrenneAnweisungenNachSelectInto(code);
            code = Regex.Replace(code, "(" + _Marke + @"\d+" + _Marke + @")\s*\+", "$1 ||");
            code = Regex.Replace(code, @"\+\s*(?=" + _Marke + @"\d+" + _Marke + ")", "|| ");

            if (parameterNamen != null)
            {
                var namen = parameterNamen.GroupBy(n => n, StringComparer.OrdinalIgnoreCase).ToDictionary(g => g.Key, g => g.First(), StringComparer.OrdinalIgnoreCase);
                code = Regex.Replace(code, @"(?<!@)@\w+", m => namen.TryGetValue(m.Value, out var name) ? name : m.Value);
            }

            return _Demaskiere(code, literale);
        }

        /// <summary>
        /// Only the DECRYPTION BY CERTIFICATE form is recognised, and the certificate name is not
        /// kept. The key is merely recorded by name as open, so a key or certificate that does not
        /// exist still "opens". SQL Server refuses to open such a key.
        /// </summary>
        private static readonly Regex _Schluesselanweisung = new Regex(
            @"\b(?:OPEN\s+SYMMETRIC\s+KEY\s+(?<oeffnen>\[[^\]]+\]|\w+)\s+DECRYPTION\s+BY\s+CERTIFICATE\s+(?:\[[^\]]+\]|\w+)"
            + @"|CLOSE\s+SYMMETRIC\s+KEY\s+(?<schliessen>\[[^\]]+\]|\w+))\s*;?", _Optionen);

        /// <summary>
        /// Zerlegt einen Batch an seinen Anweisungen OPEN SYMMETRIC KEY … DECRYPTION BY CERTIFICATE … und
        /// CLOSE SYMMETRIC KEY … in der Reihenfolge des Textes; Teile ohne Anweisung entfallen.
        /// </summary>
        public static List<Batchteil> ZerlegeUmSchluesselanweisungen(string sql)
        {
            var literale = new List<string>();
            string code = _Maskiere(sql ?? string.Empty, literale);
            var teile = new List<Batchteil>();
            int ab = 0;
            foreach (Match treffer in _Schluesselanweisung.Matches(code))
            {
                _FuegeSqlHinzu(teile, code.Substring(ab, treffer.Index - ab), literale);
                teile.Add(new Batchteil
                {
                    Anweisung = new Schluesselanweisung
                    {
                        Oeffnen = treffer.Groups["oeffnen"].Success,
                        Schluessel = treffer.Groups["oeffnen"].Success ? treffer.Groups["oeffnen"].Value : treffer.Groups["schliessen"].Value
                    }
                });
                ab = treffer.Index + treffer.Length;
            }
            _FuegeSqlHinzu(teile, code.Substring(ab), literale);
            return teile;
        }

        private static void _FuegeSqlHinzu(List<Batchteil> teile, string code, List<string> literale)
        {
            if (code.Trim().Trim(';').Trim().Length > 0)
            {
                teile.Add(new Batchteil { Sql = _Demaskiere(code, literale) });
            }
        }

        /// <summary>
        /// Zerlegt "IF bedingung anweisung [ELSE anweisung]" (nicht IF … DROP TABLE) in Bedingung und Zweige,
        /// damit der Befehl die Bedingung auswerten und den gewählten Zweig ausführen kann.
        /// </summary>
        public static bool ZerlegeBedingteAnweisung(string sql, out string bedingung, out string dann, out string sonst)
        {
            bedingung = dann = sonst = null;
            var literale = new List<string>();
            string code = _Maskiere(sql ?? string.Empty, literale);
            var kopf = Regex.Match(code, @"^\s*IF\b", _Optionen);
            if (!kopf.Success) return false;
            var wort = new Regex(@"\G\b(SELECT|INSERT|UPDATE|DELETE|DROP|BEGIN|CASE|END|ELSE)\b", _Optionen);
            int tiefe = 0, caseTiefe = 0, dannStart = -1, sonstStart = -1;
            for (int i = kopf.Length; i < code.Length && sonstStart < 0; i++)
            {
                char zeichen = code[i];
                if (zeichen == '(') { tiefe++; continue; }
                if (zeichen == ')') { tiefe--; continue; }
                if (i > 0 && (char.IsLetterOrDigit(code[i - 1]) || code[i - 1] == '_' || code[i - 1] == '@')) continue;
                var treffer = wort.Match(code, i);
                if (!treffer.Success) continue;
                string schluessel = treffer.Value.ToUpperInvariant();
                if (schluessel == "CASE") caseTiefe++;
                else if (schluessel == "END") caseTiefe--;
                else if (tiefe == 0 && dannStart < 0 && schluessel != "ELSE")
                {
                    if (schluessel == "DROP" || schluessel == "BEGIN") return false;
                    dannStart = i;
                }
                else if (tiefe == 0 && caseTiefe == 0 && dannStart >= 0 && schluessel == "ELSE") sonstStart = i;
                i += treffer.Length - 1;
            }
            if (dannStart < 0) return false;
            int dannEnde = sonstStart < 0 ? code.Length : sonstStart;
            bedingung = _Demaskiere(code.Substring(kopf.Length, dannStart - kopf.Length), literale).Trim();
            dann = _Demaskiere(code.Substring(dannStart, dannEnde - dannStart), literale).Trim();
            sonst = sonstStart < 0 ? string.Empty : _Demaskiere(code.Substring(sonstStart + 4), literale).Trim();
            return true;
        }

        /// <summary>
        /// Schreibt das Schema um: Zeichenkettenspalten vergleichen wie in SQL Server ohne Beachtung der Groß-/Kleinschreibung;
        /// eine IDENTITY-Spalte zählt wie in SQL Server selbst hoch.
        /// </summary>
        public static string SchreibeSchemaUm(string schema)
        {
            string code = Regex.Replace(schema, @"^\s*GO\s*$", "", _Optionen | RegexOptions.Multiline);
            code = SchreibeUm(code);
            // The seed and increment given to IDENTITY are ignored, and the column also becomes
            // the primary key. SQL Server starts the column at the seed, steps by the increment,
            // and does not make an IDENTITY column a key by itself.
            code = Regex.Replace(code, @"\b(?:big|small|tiny)?int\s+IDENTITY\s*(\(\s*\d+\s*,\s*\d+\s*\))?", "INTEGER PRIMARY KEY AUTOINCREMENT", _Optionen);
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
                        ersatz = stil == null ? "TSQL_TEXT(" + ausdruck + ")" : "TSQL_TEXT_MIT_STIL(" + ausdruck + ", " + stil + ")"; break;
                }
                code = code.Substring(0, treffer.Index) + ersatz + code.Substring(Math.Min(ende + 1, code.Length));
            }
        }

        /// <summary>Schreibt die Spaltenzuweisung "alias = ausdruck" in der Spaltenliste eines SELECT in "ausdruck AS alias" um.</summary>
        private static string _SchreibeSpaltenzuweisungenUm(string code)
        {
            var selects = Regex.Matches(code, @"\bSELECT\b(\s+DISTINCT\b)?", _Optionen).Cast<Match>().Reverse().ToList();
            foreach (Match select in selects)
            {
                int start = select.Index + select.Length;
                var grenzen = new List<int> { start - 1 };
                int tiefe = 0;
                int ende = start;
                for (; ende < code.Length; ende++)
                {
                    char zeichen = code[ende];
                    if (zeichen == '(') tiefe++;
                    else if (zeichen == ')') { if (tiefe == 0) break; tiefe--; }
                    else if (tiefe == 0 && zeichen == ';') break;
                    else if (tiefe == 0 && zeichen == ',') grenzen.Add(ende);
                    else if (tiefe == 0 && Regex.IsMatch(code.Substring(ende), @"^\b(FROM|INTO|WHERE|UNION|GROUP|ORDER)\b", _Optionen) && (ende == 0 || !char.IsLetterOrDigit(code[ende - 1]) && code[ende - 1] != '_')) break;
                }
                grenzen.Add(ende);
                for (int i = grenzen.Count - 2; i >= 0; i--)
                {
                    int von = grenzen[i] + 1;
                    string spalte = code.Substring(von, grenzen[i + 1] - von);
                    var zuweisung = Regex.Match(spalte, @"^(\s*)([A-Za-z_]\w*|\[[^\]]+\])\s*=(?![=>])\s*(.+?)(\s*)$", RegexOptions.Singleline);
                    if (zuweisung.Success)
                    {
                        string neu = zuweisung.Groups[1].Value + zuweisung.Groups[3].Value + " AS " + zuweisung.Groups[2].Value + zuweisung.Groups[4].Value;
                        code = code.Substring(0, von) + neu + code.Substring(von + spalte.Length);
                    }
                }
            }
            return code;
        }

        /// <summary>
        /// Trennt die Anweisungen eines Batches mit einem SELECT … INTO (umgeschrieben in CREATE TABLE … AS SELECT),
        /// die auf eigenen Zeilen beginnen, durch Semikolons.
        /// </summary>
        private static string _TrenneAnweisungenNachSelectInto(string code)
        {
            if (!Regex.IsMatch(code, @"\bCREATE\s+TABLE\s+\S+\s+AS\s+SELECT\b", _Optionen))
            {
                return code;
            }
            var zeilen = code.Split('\n');
            var ergebnis = new StringBuilder();
            int klammern = 0;
            string vorige = string.Empty;
            var anweisung = new StringBuilder();
            foreach (string zeile in zeilen)
            {
                bool neueAnweisung = klammern == 0 && vorige.Length > 0 && Regex.IsMatch(zeile, @"^\s*(SELECT|INSERT|UPDATE|DELETE|DROP|CREATE)\b", _Optionen)
                                     && !Regex.IsMatch(vorige, @"\b(UNION(\s+ALL)?|EXCEPT|INTERSECT|AS)\s*$|[(,;]\s*$", _Optionen)
                                     && !(Regex.IsMatch(anweisung.ToString(), @"^\s*INSERT\b(?![\s\S]*\b(SELECT|VALUES)\b)", _Optionen) && Regex.IsMatch(zeile, @"^\s*SELECT\b", _Optionen));
                if (neueAnweisung)
                {
                    ergebnis.Append(";\n");
                    anweisung.Clear();
                }
                anweisung.Append(zeile).Append('\n');
                ergebnis.Append(zeile).Append('\n');
                klammern += zeile.Count(z => z == '(') - zeile.Count(z => z == ')');
                if (zeile.Trim().Length > 0) vorige = zeile.TrimEnd();
            }
            return ergebnis.ToString().TrimEnd('\n');
        }

        /// <summary>
        /// In SQL Server sieht die ON-Bedingung eines Joins nur die bis dahin verbundenen Tabellen, SQLite alle:
        /// Spalten der verbundenen Tabelle (Präfix "tabelle_") werden darin mit ihrem Alias bzw. Namen qualifiziert.
        /// </summary>
        private static string _QualifiziereJoinSpalten(string code)
        {
            var join = new Regex(@"\bJOIN\s+(\w+)(?:\s+(?:AS\s+)?(?!ON\b)(\w+))?\s+ON\b", _Optionen);
            var ende = new Regex(@"\b(?:LEFT|RIGHT|INNER|OUTER|CROSS|FULL|JOIN|WHERE|GROUP|ORDER|HAVING|UNION)\b|[();]", _Optionen);
            int start = 0;
            while (true)
            {
                var treffer = join.Match(code, start);
                if (!treffer.Success) return code;
                string tabelle = treffer.Groups[1].Value;
                string name = treffer.Groups[2].Success ? treffer.Groups[2].Value : tabelle;
                int von = treffer.Index + treffer.Length;
                var schluss = ende.Match(code, von);
                int bis = schluss.Success ? schluss.Index : code.Length;
                string bedingung = Regex.Replace(code.Substring(von, bis - von), @"(?<![\w.@])(" + Regex.Escape(tabelle) + @"_\w+)", name + ".$1", _Optionen);
                code = code.Substring(0, von) + bedingung + code.Substring(bis);
                start = von + bedingung.Length;
            }
        }

        private static readonly Regex _Anweisungsbeginn = new Regex(@"^\s*(?:(?:DECLARE|SELECT|INSERT|UPDATE|DELETE|DROP|SAVEPOINT|RELEASE)\b)", _Optionen);
        private static readonly Regex _BlockBeginn = new Regex(@"^\s*BEGIN\s*;?\s*$", _Optionen);
        private static readonly Regex _BlockEnde = new Regex(@"^\s*END\s*;?\s*$", _Optionen);
        private const char _Block = '\u0002';
        private static int _Bedingungsnummer;

        /// <summary>
        /// Lokale Variablen eines Batches (DECLARE @x typ, SELECT @x = …) als einzeilige temporäre Tabellen;
        /// jede Anweisung beginnt dabei auf einer eigenen Zeile.
        /// </summary>
        private static string _SchreibeVariablenUm(string code)
        {
            var deklarationen = Regex.Matches(code, @"\bDECLARE\s+((?:@\w+\s+\w+(?:\s*\([^)]*\))?\s*,?\s*)+)", _Optionen);
            if (deklarationen.Count == 0)
            {
                return code;
            }
            var variablen = new List<string>();
            foreach (Match deklaration in deklarationen)
            {
                variablen.AddRange(Regex.Matches(deklaration.Groups[1].Value, @"@(\w+)").Cast<Match>().Select(m => m.Groups[1].Value));
            }
            return string.Concat(_SchreibeAnweisungenUm(code, variablen).Select(a => a + "; \n"));
        }

        /// <summary>
        /// Die Anweisungen eines Batches (bzw. eines Blocks BEGIN … END) mit ihren Variablen umgeschrieben, je eine ohne Semikolon.
        /// </summary>
        private static List<string> _SchreibeAnweisungenUm(string code, List<string> variablen)
        {
            // Jede Anweisung ist eine Liste von Teilen; IF hat die Teile Bedingung, Dann- und Sonst-Anweisung.
            // Ein Teil, der mit BEGIN … END ein Block ist, beginnt mit der Marke _Block.
            var anweisungen = new List<List<StringBuilder>>();
            int tiefe = 0;
            int erwarteteTeile = 0;
            int blocktiefe = 0;
            foreach (string zeile in code.Split('\n'))
            {
                string rest = zeile;
                if (blocktiefe > 0)
                {
                    if (tiefe == 0 && _BlockBeginn.IsMatch(zeile)) blocktiefe++;
                    else if (tiefe == 0 && _BlockEnde.IsMatch(zeile) && --blocktiefe == 0) continue;
                    List<StringBuilder> block = anweisungen[anweisungen.Count - 1];
                    block[block.Count - 1].Append(zeile).Append('\n');
                    tiefe += zeile.Count(z => z == '(') - zeile.Count(z => z == ')');
                    continue;
                }
                if (tiefe == 0 && erwarteteTeile > 0 && _BlockBeginn.IsMatch(zeile))
                {
                    anweisungen[anweisungen.Count - 1].Add(new StringBuilder().Append(_Block));
                    erwarteteTeile--;
                    blocktiefe = 1;
                    continue;
                }
                if (tiefe == 0 && Regex.IsMatch(zeile, @"^\s*IF\b", _Optionen))
                {
                    anweisungen.Add(new List<StringBuilder> { new StringBuilder() });
                    rest = Regex.Replace(zeile, @"^\s*IF\b", "", _Optionen);
                    erwarteteTeile = 1;
                }
                else if (tiefe == 0 && erwarteteTeile == 0 && anweisungen.Count > 0 && anweisungen[anweisungen.Count - 1].Count == 2 && Regex.IsMatch(zeile, @"^\s*ELSE\b", _Optionen))
                {
                    rest = Regex.Replace(zeile, @"^\s*ELSE\b", "", _Optionen);
                    erwarteteTeile = 1;
                }
                else if (tiefe == 0 && _Anweisungsbeginn.IsMatch(zeile) && !_IstQuelleDesEinfuegens(anweisungen, zeile) || anweisungen.Count == 0)
                {
                    if (erwarteteTeile > 0)
                    {
                        anweisungen[anweisungen.Count - 1].Add(new StringBuilder());
                        erwarteteTeile--;
                    }
                    else
                    {
                        anweisungen.Add(new List<StringBuilder> { new StringBuilder() });
                    }
                }
                List<StringBuilder> teile = anweisungen[anweisungen.Count - 1];
                teile[teile.Count - 1].Append(rest).Append('\n');
                tiefe += zeile.Count(z => z == '(') - zeile.Count(z => z == ')');
            }

            var ergebnis = new List<string>();
            foreach (List<StringBuilder> teile in anweisungen)
            {
                string anweisung = teile[0].ToString().Trim();
                if (teile.Count > 1 && teile.Skip(1).Any(t => t.Length > 0 && t[0] == _Block))
                {
                    ergebnis.AddRange(_SchreibeBlockBedingungUm(teile.Select(t => t.ToString()).ToList(), variablen));
                    continue;
                }
                if (teile.Count > 1)
                {
                    ergebnis.Add(_SchreibeBedingungUm(teile.Select(t => _ErsetzeVariablen(t.ToString().Trim(), variablen)).ToList()).Trim().TrimEnd(';'));
                    continue;
                }
                if (anweisung.Length == 0)
                {
                    continue;
                }
                var zuweisung = Regex.Match(anweisung, @"^SELECT\s+@(\w+)\s*=(?!=)(.*)$", _Optionen | RegexOptions.Singleline);
                string text;
                if (Regex.IsMatch(anweisung, @"^DECLARE\b", _Optionen))
                {
                    // Each declared variable starts as NULL in an untyped column. In DECLARE @x
                    // int = 5 the initial value is not applied and the type is not enforced,
                    // whereas SQL Server sets the value and converts later assignments to the
                    // declared type.
                    text = string.Concat(Regex.Matches(anweisung, @"@(\w+)").Cast<Match>().Select(m =>
                        "DROP TABLE IF EXISTS temp.[__var_" + m.Groups[1].Value + "]; CREATE TEMP TABLE [__var_" + m.Groups[1].Value + "] (v); INSERT INTO [__var_" + m.Groups[1].Value + "] VALUES (NULL); "));
                }
                else if (zuweisung.Success && variablen.Contains(zuweisung.Groups[1].Value, StringComparer.OrdinalIgnoreCase))
                {
                    string ausdruck = _ErsetzeVariablen(zuweisung.Groups[2].Value, variablen);
                    // The scalar subquery yields the value of its first row, or NULL when there
                    // are no rows. SQL Server's SELECT @x = … assigns from the last row and leaves
                    // the variable unchanged when no row is returned.
                    text = "UPDATE [__var_" + zuweisung.Groups[1].Value + "] SET v = (SELECT " + ausdruck + "); ";
                }
                else
                {
                    text = _ErsetzeVariablen(anweisung, variablen) + "; ";
                }
                ergebnis.Add(text.Trim().TrimEnd(';'));
            }
            return ergebnis;
        }

        /// <summary>Eine SELECT-Zeile nach "INSERT [INTO] ziel (spalten)" ohne VALUES/SELECT ist dessen Quelle.</summary>
        private static bool _IstQuelleDesEinfuegens(List<List<StringBuilder>> anweisungen, string zeile)
        {
            if (anweisungen.Count == 0 || !Regex.IsMatch(zeile, @"^\s*SELECT\b", _Optionen))
            {
                return false;
            }
            List<StringBuilder> teile = anweisungen[anweisungen.Count - 1];
            string bisher = teile[teile.Count - 1].ToString().TrimStart(_Block);
            return Regex.IsMatch(bisher, @"^\s*INSERT\b", _Optionen) && !Regex.IsMatch(bisher, @"\b(?:VALUES|SELECT)\b", _Optionen);
        }

        /// <summary>
        /// IF bedingung BEGIN … END [ELSE BEGIN … END]: die Bedingung wird einmal in eine Variable ausgewertet,
        /// jede Anweisung der Zweige läuft nur, wenn sie ihren Zweig wählt.
        /// </summary>
        private static List<string> _SchreibeBlockBedingungUm(List<string> teile, List<string> variablen)
        {
            string name = "[__var___wenn" + System.Threading.Interlocked.Increment(ref _Bedingungsnummer) + "]";
            var ergebnis = new List<string>
            {
                "DROP TABLE IF EXISTS temp." + name,
                "CREATE TEMP TABLE " + name + " (v)",
                "INSERT INTO " + name + " VALUES (CASE WHEN " + _ErsetzeVariablen(teile[0].Trim(), variablen) + " THEN 1 ELSE 0 END)"
            };
            for (int i = 1; i < teile.Count; i++)
            {
                string teil = teile[i].Length > 0 && teile[i][0] == _Block ? teile[i].Substring(1) : teile[i];
                string waechter = "(SELECT v FROM " + name + ") = " + (i == 1 ? "1" : "0");
                ergebnis.AddRange(_SchreibeAnweisungenUm(teil, variablen).Select(a => _Bewache(a, waechter)));
            }
            return ergebnis;
        }

        /// <summary>Lässt eine Anweisung nur wirken, wenn der Wächter zutrifft.</summary>
        private static string _Bewache(string anweisung, string waechter)
        {
            // DROP, CREATE, SAVEPOINT and RELEASE statements inside a BEGIN … END branch run
            // whatever the condition. SQL Server runs no statement of a branch that was not
            // chosen.
            if (Regex.IsMatch(anweisung, @"^(?:DROP|CREATE|SAVEPOINT|RELEASE)\b", _Optionen))
            {
                return anweisung;
            }
            var einfuegen = Regex.Match(anweisung, @"^(INSERT\s+(?:INTO\s+)?[^\s(]+\s*(?:\([^)]*\))?)\s*(?:VALUES\s*(.*)|(SELECT\b.*))$", _Optionen | RegexOptions.Singleline);
            if (einfuegen.Success)
            {
                string quelle = einfuegen.Groups[2].Success ? "VALUES " + einfuegen.Groups[2].Value : einfuegen.Groups[3].Value;
                return einfuegen.Groups[1].Value + " SELECT * FROM (" + quelle + ") WHERE " + waechter;
            }
            if (Regex.IsMatch(anweisung, @"^SELECT\b", _Optionen))
            {
                return "SELECT * FROM (" + anweisung + ") WHERE " + waechter;
            }
            int tiefe = 0;
            for (int i = 0; i < anweisung.Length; i++)
            {
                if (anweisung[i] == '(') tiefe++;
                else if (anweisung[i] == ')') tiefe--;
                else if (tiefe == 0 && Regex.IsMatch(anweisung.Substring(i), @"^WHERE\b", _Optionen) && (i == 0 || !char.IsLetterOrDigit(anweisung[i - 1]) && anweisung[i - 1] != '_'))
                {
                    return anweisung.Substring(0, i) + "WHERE " + waechter + " AND " + anweisung.Substring(i + 5);
                }
            }
            return anweisung + " WHERE " + waechter;
        }

        private const string _Textfunktionen = @"\b(?:SUBSTRING|LEFT|RIGHT|REPLICATE|RTRIM|LTRIM|UPPER|LOWER)\s*\(";

        /// <summary>+ vor oder nach dem Aufruf einer Textfunktion verkettet Zeichenketten (||).</summary>
        private static string _SchreibeTextverkettungUm(string code)
        {
            code = Regex.Replace(code, @"\+\s*(?=" + _Textfunktionen + ")", "|| ", _Optionen);
            foreach (Match aufruf in Regex.Matches(code, _Textfunktionen, _Optionen).Cast<Match>().Reverse())
            {
                int ende = _EndeDerEbene(code, aufruf.Index + aufruf.Length);
                var plus = new Regex(@"\G\s*\+").Match(code, Math.Min(ende + 1, code.Length));
                if (ende < code.Length && plus.Success)
                {
                    code = code.Substring(0, plus.Index) + " ||" + code.Substring(plus.Index + plus.Length);
                }
            }
            return code;
        }

        /// <summary>IF bedingung SELECT … [ELSE SELECT …]: die Zeilen der Abfrage, deren Zweig die Bedingung wählt.</summary>
        private static string _SchreibeBedingungUm(List<string> teile)
        {
            if (teile.Skip(1).Any(t => !Regex.IsMatch(t, @"^SELECT\b", _Optionen)))
            {
                return "IF " + teile[0] + " " + teile[1] + (teile.Count > 2 ? " ELSE " + teile[2] : string.Empty) + "; ";
            }
            string ergebnis = "SELECT * FROM (" + teile[1] + ") WHERE COALESCE((" + teile[0] + "), 0)";
            if (teile.Count > 2)
            {
                ergebnis += " UNION ALL SELECT * FROM (" + teile[2] + ") WHERE NOT COALESCE((" + teile[0] + "), 0)";
            }
            return ergebnis + "; ";
        }

        private static string _ErsetzeVariablen(string code, List<string> variablen)
        {
            return Regex.Replace(code, @"(?<![@\w])@(\w+)\b", m => variablen.Contains(m.Groups[1].Value, StringComparer.OrdinalIgnoreCase) ? "(SELECT v FROM [__var_" + m.Groups[1].Value + "])" : m.Value);
        }

        private static string _SchreibeTopUm(string code)
        {
            var top = new Regex(@"\bSELECT(\s+DISTINCT)?\s+TOP\s*(?:\(\s*([^)]+?)\s*\)|(\d+|@\w+))(\s+PERCENT)?", _Optionen);
            while (true)
            {
                var treffer = top.Match(code);
                if (!treffer.Success) return code;
                // The PERCENT group is matched but never used, so TOP (10) PERCENT becomes LIMIT
                // 10 and returns ten rows. SQL Server returns ten percent of the rows.
                string anzahl = treffer.Groups[2].Success ? treffer.Groups[2].Value : treffer.Groups[3].Value;
                string kopf = "SELECT" + treffer.Groups[1].Value + " ";
                int ende = _EndeDerEbene(code, treffer.Index + treffer.Length);
                code = code.Substring(0, treffer.Index) + kopf + code.Substring(treffer.Index + treffer.Length, ende - treffer.Index - treffer.Length)
                       + " LIMIT " + anzahl + " " + code.Substring(ende);
            }
        }
    }
}
