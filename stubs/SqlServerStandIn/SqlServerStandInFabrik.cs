// Stand-in für SQL Server: DbProviderFactory, deren Verbindungen das T-SQL der Bibliothek
// auf einer gemeinsamen SQLite-Datenbank (Microsoft.Data.Sqlite) ausführen.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Fabrik des SQL-Server-Stand-ins. Die Verbindungszeichenfolge ist die von SQLite
    /// (z.B. "Data Source=elvonex;Mode=Memory;Cache=Shared"), ergänzt um "Schema=&lt;Pfad&gt;" (relativ zum Programmverzeichnis):
    /// diese T-SQL-Datei wird beim ersten Öffnen der Datenbank ausgeführt.
    /// </summary>
    public sealed class SqlServerStandInFabrik : DbProviderFactory
    {
        public static readonly SqlServerStandInFabrik Instance = new SqlServerStandInFabrik();

        private static readonly ConcurrentDictionary<string, SqliteConnection> _Datenbanken = new ConcurrentDictionary<string, SqliteConnection>();
        private static readonly ConcurrentDictionary<string, Func<SqliteConnection, IReadOnlyDictionary<string, object>, DataTable>> _Prozeduren =
            new ConcurrentDictionary<string, Func<SqliteConnection, IReadOnlyDictionary<string, object>, DataTable>>(StringComparer.OrdinalIgnoreCase);

        public override DbConnection CreateConnection() => new StandInVerbindung();
        public override DbCommand CreateCommand() => new StandInBefehl();
        public override DbParameter CreateParameter() => new SqliteParameter();

        /// <summary>
        /// Registriert eine gespeicherte Prozedur. Ohne Registrierung wird ein Aufruf nur protokolliert
        /// und liefert keine Zeilen.
        /// </summary>
        public static void RegistriereProzedur(string name, Func<SqliteConnection, IReadOnlyDictionary<string, object>, DataTable> prozedur)
        {
            _Prozeduren[_NormalisiereProzedurName(name)] = prozedur;
        }

        public static void EntferneProzeduren() => _Prozeduren.Clear();

        internal static Func<SqliteConnection, IReadOnlyDictionary<string, object>, DataTable> ProzedurFuer(string name)
        {
            _Prozeduren.TryGetValue(_NormalisiereProzedurName(name), out var prozedur);
            return prozedur;
        }

        internal static string _NormalisiereProzedurName(string name)
        {
            return TSqlUmschreiber.EntferneSchema(name.Trim()).Trim('[', ']');
        }

        /// <summary>Gibt die gemeinsame SQLite-Verbindung der Datenbank zurück und legt sie beim ersten Mal an.</summary>
        internal static SqliteConnection DatenbankFuer(string verbindungszeichenfolge)
        {
            return _Datenbanken.GetOrAdd(verbindungszeichenfolge ?? string.Empty, _OeffneDatenbank);
        }

        private static SqliteConnection _OeffneDatenbank(string verbindungszeichenfolge)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = verbindungszeichenfolge };
            string schema = null;
            if (builder.TryGetValue("Schema", out var wert))
            {
                schema = Convert.ToString(wert);
                builder.Remove("Schema");
            }

            var verbindung = new SqliteConnection(builder.ConnectionString);
            verbindung.Open();
            TSqlFunktionen.Registriere(verbindung);
            using (var befehl = verbindung.CreateCommand())
            {
                befehl.CommandText = "CREATE TABLE IF NOT EXISTS __prozeduraufrufe (nr INTEGER PRIMARY KEY AUTOINCREMENT, prozedur TEXT, parameter TEXT)";
                befehl.ExecuteNonQuery();
            }

            if (!string.IsNullOrEmpty(schema))
            {
                using (var befehl = verbindung.CreateCommand())
                {
                    befehl.CommandText = TSqlUmschreiber.SchreibeSchemaUm(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, schema)));
                    befehl.ExecuteNonQuery();
                }
            }

            return verbindung;
        }
    }
}
