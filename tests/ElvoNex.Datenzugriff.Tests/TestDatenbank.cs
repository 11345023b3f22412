/*
 * Gives each test a fresh database and small helpers to seed and read it with raw SQL. Neue points
 * the static DatenzugriffFabrik at a new, numbered connection, and its summary, like that of Lies,
 * ties the helpers to that configured database, so a test calls Neue before anything else.
 * Parameter is the one ServerParameter every helper and test passes along.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using SqlServerStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Legt für jeden Test eine neue Datenbank im Stand-in an und stellt die Bibliothek auf sie ein.
    /// </summary>
    internal static class TestDatenbank
    {
        /// <summary>
        /// Incremented with Interlocked in Neue, so each call gets its own number: the first call
        /// yields test1, the second test2.
        /// </summary>
        private static int _Nummer;

        public static readonly ServerParameter Parameter = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test", Sprache = "DE" };

        public static IDbZugriff Neue()
        {
            string schema = Path.Combine(AppContext.BaseDirectory, "Datenbank", "ElvoNex.sql");
            // The numbered Data Source separates the databases of successive tests, and the schema
            // script path travels inside the connection string itself.
            string verbindung = "Data Source=test" + Interlocked.Increment(ref _Nummer) + ";Mode=Memory;Cache=Shared;Schema=" + schema;
            DatenzugriffFabrik.Konfiguriere(SqlServerStandInFabrik.Instance, verbindung);
            return DatenzugriffFabrik.Erzeuge<IDbZugriff>();
        }

        /// <summary>Liest die Zeilen eines Statements direkt aus der eingestellten Datenbank.</summary>
        public static List<Dictionary<string, object>> Lies(string sql)
        {
            var zeilen = new List<Dictionary<string, object>>();
            using (IDataReader leser = new AbfragenAusfuehrer().ErstelleReader(Parameter, sql, new IDataParameter[0], CommandType.Text))
            {
                while (leser.Read())
                {
                    var zeile = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                    // Keys ignore case, so a test can look up a column regardless of the casing
                    // the reader reports for its name.
                    for (int i = 0; i < leser.FieldCount; i++) zeile[leser.GetName(i)] = leser.GetValue(i);
                    zeilen.Add(zeile);
                }
            }
            return zeilen;
        }

        /// <summary>Ein Filter auf ein Feld, mit AND verknüpft.</summary>
        public static List<Filterkriterium> Filter(string feld, object wert, Operator vergleich = Operator.Gleich)
        {
            return new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, vergleich, feld, wert) };
        }

        public static object Wert(string sql)
        {
            return new AbfragenAusfuehrer().ErmittleWertAusStatement(Parameter, sql, null);
        }

        public static int Fuehre(string sql)
        {
            return new AbfragenAusfuehrer().FuehreStatementAus(Parameter, sql, null, CommandType.Text);
        }
    }
}
