using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ElvoNex.Datenzugriff.Eigenschaftsaenderung;
using GlobaleDefinitionen;
using Microsoft.Data.Sqlite;
using SqlServerStandIn;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Buchungen über gespeicherte Prozeduren: Arbeitstabelle, Prozeduraufruf mit Parametern, Ergebnis.
    /// </summary>
    public class BuchungenTests : IDisposable
    {
        private static readonly ServerParameter _Sp = TestDatenbank.Parameter;
        private readonly IDbZugriff _Db;

        public BuchungenTests()
        {
            SqlServerStandInFabrik.EntferneProzeduren();
            _Db = TestDatenbank.Neue();
        }

        public void Dispose()
        {
            SqlServerStandInFabrik.EntferneProzeduren();
        }

        #region Hilfen

        private sealed class Aufruf
        {
            public string Prozedur;
            public Dictionary<string, string> Parameter;
        }

        private static List<Aufruf> _Aufrufe()
        {
            return TestDatenbank.Lies("SELECT prozedur, parameter FROM __prozeduraufrufe ORDER BY nr")
                .Select(z => new Aufruf
                {
                    Prozedur = (string)z["prozedur"],
                    Parameter = ((string)z["parameter"]).Split(new[] { "; " }, StringSplitOptions.RemoveEmptyEntries)
                        .ToDictionary(p => p.Substring(0, p.IndexOf('=')), p => p.Substring(p.IndexOf('=') + 1), StringComparer.OrdinalIgnoreCase)
                })
                .ToList();
        }

        /// <summary>Der eine Aufruf der Prozedur; prüft Name und die erwarteten Parameterwerte.</summary>
        private static Aufruf _EinAufruf(string prozedur, params string[] erwartet)
        {
            Aufruf aufruf = Assert.Single(_Aufrufe());
            Assert.Equal(prozedur, aufruf.Prozedur);
            foreach (string paar in erwartet)
            {
                string name = paar.Substring(0, paar.IndexOf('='));
                Assert.True(aufruf.Parameter.ContainsKey(name), "Parameter fehlt: " + name);
                Assert.Equal(paar.Substring(paar.IndexOf('=') + 1), aufruf.Parameter[name]);
            }
            return aufruf;
        }

        private static List<Dictionary<string, object>> _Zeilen(string tabelle, string ordnung)
        {
            return TestDatenbank.Lies("SELECT * FROM " + tabelle + " ORDER BY " + ordnung);
        }

        private static DataTable _Lies(SqliteConnection verbindung, string sql)
        {
            using (var befehl = verbindung.CreateCommand())
            {
                befehl.CommandText = sql;
                var tabelle = new DataTable();
                using (var leser = befehl.ExecuteReader())
                {
                    for (int i = 0; i < leser.FieldCount; i++) tabelle.Columns.Add(leser.GetName(i), typeof(object));
                    while (leser.Read())
                    {
                        var werte = new object[leser.FieldCount];
                        leser.GetValues(werte);
                        tabelle.Rows.Add(werte);
                    }
                }
                return tabelle;
            }
        }

        private static DataTable _Fehlercodes(params object[] codeUndText)
        {
            var tabelle = new DataTable();
            tabelle.Columns.Add("ErrorCode", typeof(int));
            tabelle.Columns.Add("ErrorText", typeof(string));
            for (int i = 0; i < codeUndText.Length; i += 2) tabelle.Rows.Add(codeUndText[i], codeUndText[i + 1]);
            return tabelle;
        }

        private static long _L(object wert)
        {
            return Convert.ToInt64(wert, CultureInfo.InvariantCulture);
        }

        private static double _D(object wert)
        {
            return Convert.ToDouble(wert, CultureInfo.InvariantCulture);
        }

        #endregion

        [Fact]
        public void DispoAenderung_fuellt_die_Arbeitstabelle_und_ruft_die_Prozedur_mit_ihrem_Namen()
        {
            var parameter = new BuchungsparameterDispoAenderung
            {
                KeyAgru = 4711, KeyAaus = 2, BestNr = 300, LfdNr = 5, Waehrung = "EUR",
                Positionen = new List<BuchungsparameterDispoAenderungPosition>
                {
                    new BuchungsparameterDispoAenderungPosition { KeyFili = 1, PosRef = 3, EkLief = 10.5m, Kurs = 1.1m, EkNetto = 9m, EkBrutto = 10.71m, EkKosten = 0.5m, VkSollBrutto = 29.95m, KeyPrak = 8 },
                    new BuchungsparameterDispoAenderungPosition { KeyFili = 2, PosRef = 4, EkLief = 11m, Kurs = 1m, EkNetto = 9.5m, EkBrutto = 11.3m, EkKosten = 0m, VkSollBrutto = 31m }
                }
            };

            BuchungsergebnisDispoAenderung ergebnis = new AusfuehrerDispoAenderung(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("SWR_Aktualisiere_Dispo_Preise_IPOS", "@viMandant=1", "@viEditor=7", "@viKeyAgru=4711", "@viKeyAaus=2", "@viBestNr=300", "@viLfdNr=5", "@vcWaehrung=EUR");
            Assert.StartsWith("[##DispoAenderung", aufruf.Parameter["@vcTableName"]);
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "KeyFili");
            Assert.Equal(new long[] { 1, 2 }, zeilen.Select(z => _L(z["KeyFili"])));
            Assert.Equal(new long[] { 3, 4 }, zeilen.Select(z => _L(z["PosRef"])));
            Assert.Equal(new[] { 29.95, 31.0 }, zeilen.Select(z => _D(z["VkSollBrutto"])));
            Assert.Equal(8L, _L(zeilen[0]["KeyPrak"]));
            Assert.Equal(DBNull.Value, zeilen[1]["KeyPrak"]);
        }
    }
}
