// Stand-in für SQL Server: Befehl, der T-SQL in SQLite umschreibt und ausführt, und gespeicherte
// Prozeduren protokolliert (Tabelle __prozeduraufrufe) und nur registrierte ausführt.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    public sealed class StandInBefehl : DbCommand
    {
        private readonly StandInParameterListe _Parameter = new StandInParameterListe();

        public override string CommandText { get; set; }
        /// <summary>
        /// In this stub the timeout is stored but never read and starts at 0, whereas SQL Server's
        /// SqlCommand defaults to 30 seconds and enforces it.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbParameterCollection DbParameterCollection => _Parameter;
        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Cancel does nothing in this stub, whereas SqlCommand tries to cancel a running command.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqliteParameter();

        /// <summary>Ein Prozeduraufruf als Text: EXEC[UTE] name [@a, @Ziel = @b, 'wert', …].</summary>
        private static readonly Regex _ExecText = new Regex(@"^\s*EXEC(?:UTE)?\s+([\w.\[\]]+)\s*([^;]*?)\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public override int ExecuteNonQuery()
        {
            if (string.IsNullOrEmpty(CommandText))
            {
                throw new InvalidOperationException("CommandText ist nicht gesetzt.");
            }
            if (CommandType == CommandType.StoredProcedure || _ExecText.IsMatch(CommandText))
            {
                using (var leser = _FuehreProzedurAus()) { }
                return -1;
            }
            var teile = TSqlUmschreiber.ZerlegeUmSchluesselanweisungen(CommandText);
            if (!teile.Any(t => t.Anweisung != null))
            {
                using (var befehl = _ErstelleSqliteBefehl(CommandText))
                {
                    return befehl.ExecuteNonQuery();
                }
            }
            return _FuehreTeileAus(teile);
        }

        /// <summary>Führt die Teile eines Batches nacheinander aus; gibt die Zahl der geänderten Zeilen zurück (-1 ohne Änderung).</summary>
        private int _FuehreTeileAus(IEnumerable<Batchteil> teile)
        {
            int geaendert = -1;
            foreach (var teil in teile)
            {
                if (teil.Anweisung != null)
                {
                    SymmetrischeSchluessel.FuehreAus(_Sitzung, teil.Anweisung);
                    continue;
                }
                using (var befehl = _ErstelleSqliteBefehl(teil.Sql))
                {
                    int anzahl = befehl.ExecuteNonQuery();
                    geaendert = anzahl < 0 ? geaendert : Math.Max(geaendert, 0) + anzahl;
                }
            }
            return geaendert;
        }

        public override object ExecuteScalar()
        {
            using (var leser = ExecuteDbDataReader(CommandBehavior.Default))
            {
                return leser.Read() && leser.FieldCount > 0 ? leser.GetValue(0) : null;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            if (string.IsNullOrEmpty(CommandText))
            {
                throw new InvalidOperationException("CommandText ist nicht gesetzt.");
            }
            if (CommandType == CommandType.StoredProcedure || _ExecText.IsMatch(CommandText))
            {
                return _FuehreProzedurAus();
            }
            // Schlüsselanweisungen vor der Abfrage gelten sofort; was ihr folgt (CLOSE SYMMETRIC KEY …),
            // erst wenn der Leser geschlossen wird, denn seine Zeilen werden beim Lesen berechnet.
            var teile = TSqlUmschreiber.ZerlegeUmSchluesselanweisungen(CommandText);
            int abfrage = teile.FindIndex(t => t.Anweisung == null);
            _FuehreTeileAus(teile.Take(abfrage < 0 ? teile.Count : abfrage));
            if (abfrage < 0)
            {
                return new DataTable().CreateDataReader();
            }
            var befehl = _ErstelleSqliteBefehl(teile.Count == 1 ? CommandText : teile[abfrage].Sql);
            var danach = teile.Skip(abfrage + 1).ToList();
            return new StandInLeser(befehl.ExecuteReader(), befehl, danach.Count == 0 ? (Action)null : () => _FuehreTeileAus(danach));
        }

        private SqliteConnection _Sqlite => ((StandInVerbindung)DbConnection).Sqlite;

        private long _Sitzung => ((StandInVerbindung)DbConnection).Sitzung;

        private SqliteCommand _ErstelleSqliteBefehl(string batch)
        {
            string anweisung = batch;
            while (TSqlUmschreiber.ZerlegeBedingteAnweisung(anweisung, out var bedingung, out var dann, out var sonst))
            {
                using (var pruefung = _ErstelleSqliteAnweisung("SELECT CASE WHEN " + bedingung + " THEN 1 ELSE 0 END"))
                {
                    anweisung = Convert.ToInt64(pruefung.ExecuteScalar(), CultureInfo.InvariantCulture) == 1 ? dann : sonst;
                }
            }
            return _ErstelleSqliteAnweisung(string.IsNullOrWhiteSpace(anweisung) ? "SELECT NULL WHERE 1 = 0" : anweisung);
        }

        private SqliteCommand _ErstelleSqliteAnweisung(string anweisung)
        {
            var namen = _Parameter.Liste.Select(p => _NameMitAt(p.ParameterName)).ToList();
            var befehl = _Sqlite.CreateCommand();
            befehl.CommandText = TSqlUmschreiber.SchreibeUm(_SetzeTabellenfunktionenEin(anweisung), namen, _Sitzung);
            foreach (var parameter in _Parameter.Liste)
            {
                befehl.Parameters.AddWithValue(_NameMitAt(parameter.ParameterName), WandleFuerSqlite(parameter.Value));
            }
            return befehl;
        }

        /// <summary>
        /// Tabellenwertfunktionen ("FROM name()") liegen wie die Prozeduren nur in der echten Datenbank: eine registrierte
        /// liefert ihre Zeilen in eine temporäre Tabelle, die an ihre Stelle tritt; eine nicht registrierte bleibt stehen.
        /// </summary>
        private string _SetzeTabellenfunktionenEin(string anweisung)
        {
            // A table-valued function is replaced only when it is registered, and it gets no
            // arguments. An unregistered one stays in the SQL, whereas SQL Server calls the
            // function defined in its database.
            return Regex.Replace(anweisung, @"\bFROM\s+((?:\[?dbo\]?\.)?\[?(\w+)\]?)\s*\(\s*\)", treffer =>
            {
                var funktion = SqlServerStandInFabrik.ProzedurFuer(treffer.Groups[1].Value);
                if (funktion == null)
                {
                    return treffer.Value;
                }
                DataTable zeilen = funktion(_Sqlite, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase));
                string tabelle = "[__funktion_" + treffer.Groups[2].Value + "]";
                var spalten = zeilen.Columns.Cast<DataColumn>().Select(c => "[" + c.ColumnName + "]").ToList();
                using (var befehl = _Sqlite.CreateCommand())
                {
                    befehl.CommandText = "DROP TABLE IF EXISTS temp." + tabelle + "; CREATE TEMP TABLE " + tabelle + " (" + string.Join(", ", spalten) + ");";
                    befehl.ExecuteNonQuery();
                    befehl.CommandText = "INSERT INTO " + tabelle + " VALUES (" + string.Join(", ", spalten.Select((c, i) => "@w" + i)) + ")";
                    foreach (DataRow zeile in zeilen.Rows)
                    {
                        befehl.Parameters.Clear();
                        for (int i = 0; i < spalten.Count; i++)
                        {
                            befehl.Parameters.AddWithValue("@w" + i, WandleFuerSqlite(zeile[i] is DBNull ? null : zeile[i]));
                        }
                        befehl.ExecuteNonQuery();
                    }
                }
                return "FROM " + tabelle;
            }, RegexOptions.IgnoreCase);
        }

        private DbDataReader _FuehreProzedurAus()
        {
            var werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (var parameter in _Parameter.Liste)
            {
                werte[_NameMitAt(parameter.ParameterName)] = parameter.Value;
            }
            string name = CommandText;
            var exec = CommandType == CommandType.StoredProcedure ? Match.Empty : _ExecText.Match(CommandText);
            if (exec.Success)
            {
                name = exec.Groups[1].Value;
                werte = _ArgumenteAus(exec.Groups[2].Value, werte);
            }

            using (var protokoll = _Sqlite.CreateCommand())
            {
                protokoll.CommandText = "INSERT INTO __prozeduraufrufe (prozedur, parameter) VALUES (@p, @w)";
                protokoll.Parameters.AddWithValue("@p", SqlServerStandInFabrik._NormalisiereProzedurName(name));
                protokoll.Parameters.AddWithValue("@w", string.Join("; ", werte.Select(w => w.Key + "=" + _AlsText(w.Value))));
                protokoll.ExecuteNonQuery();
            }

            // An unregistered procedure gives an empty result in this stub, whereas SQL Server
            // runs the procedure stored in the database or raises an error if it does not exist.
            var prozedur = SqlServerStandInFabrik.ProzedurFuer(name);
            var ergebnis = prozedur == null ? null : prozedur(_Sqlite, werte);
            return (ergebnis ?? new DataTable()).CreateDataReader();
        }

        /// <summary>
        /// Die Argumente eines EXEC-Texts: "@Ziel = @quelle" unter @Ziel, ein Parameter "@a" unter seinem Namen,
        /// ein Literal unter seiner Position (@1, @2, …).
        /// </summary>
        private static Dictionary<string, object> _ArgumenteAus(string argumente, Dictionary<string, object> parameter)
        {
            var werte = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            var teile = Regex.Matches(argumente, @"(?:'(?:[^']|'')*'|[^,])+").Cast<Match>().Select(m => m.Value.Trim()).Where(t => t.Length > 0).ToList();
            for (int i = 0; i < teile.Count; i++)
            {
                var zuweisung = Regex.Match(teile[i], @"^(@\w+)\s*=\s*(.+)$", RegexOptions.Singleline);
                string ziel = zuweisung.Success ? zuweisung.Groups[1].Value : teile[i].StartsWith("@") ? teile[i] : "@" + (i + 1);
                string quelle = zuweisung.Success ? zuweisung.Groups[2].Value.Trim() : teile[i];
                werte[ziel] = _ArgumentWert(quelle, parameter);
            }
            return werte;
        }

        private static object _ArgumentWert(string quelle, Dictionary<string, object> parameter)
        {
            if (quelle.StartsWith("@"))
            {
                return parameter.TryGetValue(quelle, out var wert) ? wert : DBNull.Value;
            }
            if (quelle.StartsWith("'") || quelle.StartsWith("N'"))
            {
                string text = quelle.Substring(quelle.IndexOf('\'') + 1);
                return text.Substring(0, text.Length - 1).Replace("''", "'");
            }
            if (string.Equals(quelle, "NULL", StringComparison.OrdinalIgnoreCase))
            {
                return DBNull.Value;
            }
            return decimal.TryParse(quelle, NumberStyles.Number, CultureInfo.InvariantCulture, out var zahl) ? zahl : (object)quelle;
        }

        private static string _NameMitAt(string name) => name.StartsWith("@") ? name : "@" + name;

        private static string _AlsText(object wert)
        {
            return wert == null || wert is DBNull ? "NULL" : Convert.ToString(WandleFuerSqlite(wert), CultureInfo.InvariantCulture);
        }

        /// <summary>Bringt einen Parameterwert in die Form, in der SQLite ihn speichert und vergleicht.</summary>
        internal static object WandleFuerSqlite(object wert)
        {
            switch (wert)
            {
                case null: return DBNull.Value;
                // Decimals are stored as double, so values beyond about 15 significant digits lose
                // precision, unlike SQL Server's exact decimal type.
                case decimal d: return (double)d;
                case bool b: return b ? 1 : 0;
                case DateTime dt: return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case Guid g: return g.ToString("D").ToUpperInvariant();
                case Enum e: return Convert.ToInt64(e, CultureInfo.InvariantCulture);
                default: return wert;
            }
        }
    }

    internal sealed class StandInParameterListe : DbParameterCollection
    {
        internal readonly List<DbParameter> Liste = new List<DbParameter>();

        public override int Count => Liste.Count;
        public override object SyncRoot => Liste;
        public override int Add(object value) { Liste.Add((DbParameter)value); return Liste.Count - 1; }
        public override void AddRange(Array values) { foreach (var wert in values) Add(wert); }
        public override void Clear() => Liste.Clear();
        public override bool Contains(object value) => Liste.Contains((DbParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((System.Collections.ICollection)Liste).CopyTo(array, index);
        public override System.Collections.IEnumerator GetEnumerator() => Liste.GetEnumerator();
        public override int IndexOf(object value) => Liste.IndexOf((DbParameter)value);
        public override int IndexOf(string parameterName) => Liste.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => Liste.Insert(index, (DbParameter)value);
        public override void Remove(object value) => Liste.Remove((DbParameter)value);
        public override void RemoveAt(int index) => Liste.RemoveAt(index);
        public override void RemoveAt(string parameterName) => Liste.RemoveAt(IndexOf(parameterName));
        protected override DbParameter GetParameter(int index) => Liste[index];
        protected override DbParameter GetParameter(string parameterName) => Liste[IndexOf(parameterName)];
        protected override void SetParameter(int index, DbParameter value) => Liste[index] = value;
        protected override void SetParameter(string parameterName, DbParameter value) => Liste[IndexOf(parameterName)] = value;
    }
}
