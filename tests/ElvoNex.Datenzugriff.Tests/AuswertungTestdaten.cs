/*
 * Shared fixtures for the evaluation mapper tests: a fixed set of bookings, three periods, and
 * helpers that repeat the steps a caller takes. A test calls Buche, creates each vorgang with
 * Vorgang, and creates the result table once from all vorgaenge with LegeTabelleAn. It then runs
 * FuelleAus for each vorgang and finally reads the result through the statement built by Select.
 * Every helper works on the one table named by Tabelle, so a test that builds it a second time has
 * to drop it first. TestZeitraum supplies the period condition and the parameters that FuelleAus
 * places into the WHERE clause.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Ein Zeitraum über bkor_budat, wie ihn der Aufrufer einer Auswertung übergibt.
    /// </summary>
    internal class TestZeitraum : IZeitraum
    {
        /// <summary>
        /// Suffix for the parameter names. It stays 0 until SetzeStatementFuerZeitraumNummer is
        /// called, and because the periods below are static instances, its last value carries over
        /// into later tests.
        /// </summary>
        private int _Nummer;

        /// <summary>
        /// Dates are parsed with the invariant culture, so the ISO strings used below read the same
        /// on any machine. A string that does not parse throws here.
        /// </summary>
        public TestZeitraum(string von, string bis, ZeitraumArt art = ZeitraumArt.Zeitraum)
        {
            Von = DateTime.Parse(von, CultureInfo.InvariantCulture);
            Bis = DateTime.Parse(bis, CultureInfo.InvariantCulture);
            Art = art;
        }

        public DateTime Von { get; }

        public DateTime Bis { get; }

        public ZeitraumArt Art { get; }

        public void SetzeStatementFuerZeitraumNummer(int zeitraumNummer)
        {
            _Nummer = zeitraumNummer;
        }

        public string LiesStatementTeil()
        {
            // BETWEEN includes both ends. For number 2 this yields "bkor_budat BETWEEN @Von2 AND
            // @Bis2".
            return "bkor_budat BETWEEN @Von" + _Nummer + " AND @Bis" + _Nummer;
        }

        public IDictionary<string, object> LiesStatementParameter()
        {
            // These keys match the names in LiesStatementTeil only while both are read with the
            // same _Nummer.
            return new Dictionary<string, object> { { "@Von" + _Nummer, Von }, { "@Bis" + _Nummer, Bis } };
        }
    }

    /// <summary>
    /// Gebuchte Zeilen und die Schritte, mit denen der Aufrufer eine Auswertung ausführt:
    /// Ergebnistabelle anlegen, je Vorgang das Statement der Fabrik ausführen, Ergebnis für den Mapper lesen.
    /// </summary>
    internal static class AuswertungTestdaten
    {
        /// <summary>
        /// Name of the result table. FuelleAus also puts it in place of
        /// &lt;&lt;%Tabellenname%&gt;&gt; in a vorgang's filter.
        /// </summary>
        public const string Tabelle = "__auswertung";

        /// <summary>
        /// The current period covers January and February 2026, and Vorjahr covers the same months
        /// of 2025.
        /// </summary>
        public static readonly TestZeitraum Zeitraum = new TestZeitraum("2026-01-01", "2026-02-28");
        public static readonly TestZeitraum Vorjahr = new TestZeitraum("2025-01-01", "2025-02-28");
        /// <summary>
        /// Starts in 2000, so stock sums every booking up to the end of the current period.
        /// </summary>
        public static readonly TestZeitraum BestandBisEnde = new TestZeitraum("2000-01-01", "2026-02-28");

        /// <summary>
        /// Filialen 1 (Nord) und 2 (Süd, online); Artikel 10 und 12 in Filiale 1, Artikel 11 in Filiale 2.
        /// </summary>
        public static void Buche()
        {
            // Starting from a new database keeps the totals exact: every expected number in the
            // mapper tests comes from the rows inserted here.
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_onlinefiliale) VALUES (1, 1, 101, 'Nord', 0)");
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz, fili_onlinefiliale) VALUES (1, 2, 102, 'Süd', 1)");
            //     agru aaus fili datum        buchart art  menge ekB    ekN  vkAuswB vkAuswN vkIstB vkIstN reduB reduN reduKz
            _Bkor(1, 10, 1, 1, "2024-12-01", 1, "B", 4, 25m, 20m, 59.5m, 50m, 0m, 0m, 0m, 0m, 0);
            // Article 10 in Nord has stock up to 2026-02-28 of 4 + 10 - 3 - 4 = 7; the 2026-03-05
            // row lies after every period. The 2026-01-20 row is the only one with a reduction
            // mark.
            _Bkor(1, 10, 1, 1, "2026-01-05", 1, "B", 10, 25m, 20m, 59.5m, 50m, 0m, 0m, 0m, 0m, 0);
            _Bkor(1, 10, 1, 1, "2026-01-20", 9, "B", -3, 25m, 20m, 59.5m, 50m, 47.6m, 40m, 5.95m, 5m, 1);
            _Bkor(1, 10, 1, 1, "2026-03-05", 9, "B", -1, 25m, 20m, 59.5m, 50m, 47.6m, 40m, 0m, 0m, 0);
            _Bkor(1, 10, 1, 1, "2025-01-15", 9, "B", -4, 25m, 20m, 59.5m, 50m, 47.6m, 40m, 0m, 0m, 0);
            // Article 11 in Süd: three rows take 3 away and one adds 1 back, so stock ends at 5 -
            // 2 + 1 - 1 = 3 and the net sales quantity is 2.
            _Bkor(1, 11, 1, 2, "2026-01-06", 1, "B", 5, 15m, 12m, 38.08m, 32m, 0m, 0m, 0m, 0m, 0);
            _Bkor(1, 11, 1, 2, "2026-02-10", 9, "B", -2, 15m, 12m, 38.08m, 32m, 35.7m, 30m, 0m, 0m, 0);
            _Bkor(1, 11, 1, 2, "2026-02-11", 16, "B", 1, 15m, 12m, 38.08m, 32m, 35.7m, 30m, 0m, 0m, 0);
            _Bkor(1, 11, 1, 2, "2026-02-12", 9, "B", -1, 15m, 12m, 38.08m, 32m, 35.7m, 30m, 0m, 0m, 0);
            _Bkor(1, 12, 1, 1, "2026-01-07", 1, "B", 2, 12.5m, 10m, 23.8m, 20m, 0m, 0m, 0m, 0m, 0);
            _Bkor(1, 12, 1, 1, "2026-02-01", 9, "B", -2, 12.5m, 10m, 23.8m, 20m, 23.8m, 20m, 0m, 0m, 0);
            // This row belongs to mandant 2 and lies inside the current period. None of the
            // expected totals include its -50, because FuelleAus filters on the test mandant.
            _Bkor(2, 10, 1, 1, "2026-01-20", 9, "B", -50, 25m, 20m, 59.5m, 50m, 47.6m, 40m, 0m, 0m, 0);
        }

        /// <summary>
        /// Takes unit values per booking. The mapper tests expect totals equal to quantity times
        /// these values, e.g. Nord's EkNetto of 3 × 20 + 2 × 10 = 80.
        /// </summary>
        private static void _Bkor(byte mandant, int agru, byte aaus, int fili, string budat, short buchart, string bestandsart, int menge,
            decimal ekBrutto, decimal ekNetto, decimal vkAuswertBrutto, decimal vkAuswertNetto, decimal vkIstBrutto, decimal vkIstNetto,
            decimal reduBrutto, decimal reduNetto, byte reduKz)
        {
            // Each row uses its own AbfragenAusfuehrer and named parameters, so decimals and dates
            // are passed as typed values and are not written into the SQL text.
            var abfragen = new AbfragenAusfuehrer();
            IDataParameter[] parameter =
            {
                abfragen.ErzeugeParameter("@Mandant", mandant), abfragen.ErzeugeParameter("@Agru", agru), abfragen.ErzeugeParameter("@Aaus", aaus),
                abfragen.ErzeugeParameter("@Fili", fili), abfragen.ErzeugeParameter("@Budat", DateTime.Parse(budat, CultureInfo.InvariantCulture)),
                abfragen.ErzeugeParameter("@Buchart", buchart), abfragen.ErzeugeParameter("@Art", bestandsart), abfragen.ErzeugeParameter("@Menge", menge),
                abfragen.ErzeugeParameter("@EkB", ekBrutto), abfragen.ErzeugeParameter("@EkN", ekNetto),
                abfragen.ErzeugeParameter("@VkAB", vkAuswertBrutto), abfragen.ErzeugeParameter("@VkAN", vkAuswertNetto),
                abfragen.ErzeugeParameter("@VkIB", vkIstBrutto), abfragen.ErzeugeParameter("@VkIN", vkIstNetto),
                abfragen.ErzeugeParameter("@RedB", reduBrutto), abfragen.ErzeugeParameter("@RedN", reduNetto), abfragen.ErzeugeParameter("@RedKz", reduKz)
            };
            // Columns not passed in are fixed: bkor_key_saison_agru is 1, the cost and loss
            // columns are 0, and both the soll-charge and akt VK columns repeat the vk_auswert
            // values.
            abfragen.FuehreStatementAus(TestDatenbank.Parameter, @"INSERT dbo.bkor (bkor_mandant, bkor_key_agru, bkor_key_aaus, bkor_key_fili, bkor_key_saison_agru, bkor_budat, bkor_buchart, bkor_bestandsart, bkor_menge,
 bkor_ek_brutto, bkor_ek_netto, bkor_ek_kosten, bkor_vk_auswert_brutto, bkor_vk_auswert_netto, bkor_vk_soll_charge_brutto, bkor_vk_soll_charge_netto, bkor_vk_akt_brutto, bkor_vk_akt_netto,
 bkor_vk_ist_brutto, bkor_vk_ist_netto, bkor_vk_reduzierung, bkor_vk_reduzierung_netto, bkor_kalkverlust_brutto, bkor_kalkverlust_netto, bkor_redu_kz, bkor_kalkverlust_kz)
VALUES (@Mandant, @Agru, @Aaus, @Fili, 1, @Budat, @Buchart, @Art, @Menge, @EkB, @EkN, 0, @VkAB, @VkAN, @VkAB, @VkAN, @VkAB, @VkAN, @VkIB, @VkIN, @RedB, @RedN, 0, 0, @RedKz, 0)",
                parameter, CommandType.Text);
        }

        /// <summary>
        /// Erstellt den Vorgang mit der Fabrik und fügt ihm den Zeitraum hinzu.
        /// </summary>
        public static IAuswertungsvorgang Vorgang(SpaltenlistenTyp spalten, AuswertungsvorgangTyp typ, string praefix, IZeitraum zeitraum)
        {
            // The prefix is given per vorgang. Tests that put several vorgaenge into one table
            // give each vorgang a different prefix.
            IAuswertungsvorgang vorgang = new AuswertungsvorgangFabrik().ErstelleAuswertungsvorgang(spalten, typ, praefix);
            vorgang.FuegeZeitraumHinzu(zeitraum);
            return vorgang;
        }

        /// <summary>
        /// Legt die Ergebnistabelle mit den Gruppierungsspalten und den Spalten aller Vorgänge an.
        /// </summary>
        public static void LegeTabelleAn(string gruppierungsspalten, params IAuswertungsvorgang[] vorgaenge)
        {
            // Vorgaenge whose create fragment is empty are skipped, so no empty item ends up
            // between the commas. The grouping columns always come first.
            string spalten = string.Join(", ", vorgaenge.Select(v => v.ErmittleCreateStatement()).Where(s => s.Length > 0));
            // CREATE TABLE fails if the table already exists, which is why a test that reuses it
            // drops it first.
            TestDatenbank.Fuehre("CREATE TABLE dbo.[" + Tabelle + "] (" + gruppierungsspalten + ", " + spalten + ")");
        }

        /// <summary>
        /// Führt das Statement eines Vorgangs aus, das seine Summen je Gruppe in die Ergebnistabelle schreibt.
        /// </summary>
        public static void FuelleAus(IAuswertungsvorgang vorgang, string zielspalten, string quellspalten, string groupBy, IList<Filterkriterium> filter = null, string joins = "")
        {
            vorgang.SetzeZeitraumFilter();
            // Starts from a copy of the period parameters and adds @Mandant, which the WHERE
            // clause below uses.
            var parameter = new Dictionary<string, object>(vorgang.LiesZeitraumParameter()) { { "@Mandant", TestDatenbank.Parameter.Mandant } };
            // The WHERE always joins three parts with AND: the mandant, the vorgang's own filter
            // with the table placeholder resolved, and the period.
            string where = "WHERE bkor_mandant = @Mandant AND " + vorgang.ErmittleFilter().Replace("<<%Tabellenname%>>", Tabelle) + " AND " + vorgang.LiesZeitraumStatement();
            // Extra filter criteria are optional. The vorgang adapts them first, and FilterWandler
            // then turns them into SQL with their own parameters.
            if (filter != null)
            {
                var wandler = new FilterWandler();
                wandler.Wandle(TestDatenbank.Parameter, vorgang.PasseFilterkriterienAn(filter));
                where += " AND " + wandler.WhereStatement;
                // Dictionary.Add throws on a duplicate key, so a parameter name the filter shares
                // with one already present keeps its first value.
                foreach (var wert in wandler.Parameterliste.Where(w => !parameter.ContainsKey(w.Key)))
                {
                    parameter.Add(wert.Key, wert.Value);
                }
            }

            // The pieces are passed in statement order: insert target, column list, SELECT, FROM
            // with joins, WHERE, GROUP BY and an optional HAVING, with the target columns last.
            // The joins text is appended directly after dbo.bkor, so it must begin with a space.
            string sql = vorgang.ErmittleSqlStatement(string.Empty,
                "INSERT INTO dbo.[" + Tabelle + "] ",
                "(" + zielspalten + ", " + vorgang.ErmittleErgebnisspaltenliste() + ")" + Environment.NewLine,
                "SELECT " + quellspalten + ", " + vorgang.ErmittleSelectFuerInsert() + Environment.NewLine,
                "FROM dbo.bkor" + joins + Environment.NewLine,
                where + Environment.NewLine,
                "GROUP BY " + groupBy + Environment.NewLine,
                vorgang.HavingBeruecksichtigen ? vorgang.ErmittleHavingKlausel() : string.Empty,
                zielspalten);
            var abfragen = new AbfragenAusfuehrer();
            abfragen.FuehreStatementAus(TestDatenbank.Parameter, sql, parameter.Select(p => abfragen.ErzeugeParameter(p.Key, p.Value)).ToArray(), CommandType.Text);
        }

        /// <summary>
        /// Das Statement, mit dem der Mapper das Ergebnis je Gruppe liest.
        /// </summary>
        public static string Select(string spalten, string groupBy, string join, params IAuswertungsvorgang[] vorgaenge)
        {
            // Each FuelleAus inserts its own rows, so one group holds a row per vorgang. Grouping
            // again here brings them into one result row, and ORDER BY on the same columns fixes
            // the row order the tests index into.
            return "SELECT " + spalten + ", " + string.Join(", ", vorgaenge.Select(v => v.ErmittleSelectFuerHolenDerDaten()))
                   + " FROM dbo.[" + Tabelle + "] " + join + " GROUP BY " + groupBy + " ORDER BY " + groupBy;
        }

        public static Dictionary<string, object> MandantParameter()
        {
            // The mapper tests pass this with each SELECT; the fili join used there needs
            // @Mandant.
            return new Dictionary<string, object> { { "@Mandant", TestDatenbank.Parameter.Mandant } };
        }
    }
}
