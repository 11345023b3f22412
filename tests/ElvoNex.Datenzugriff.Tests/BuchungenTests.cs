/*
 * Test the booking executors that call stored procedures, using handlers registered with
 * SqlServerStandInFabrik on a SQLite test database. Each call is logged in __prozeduraufrufe with
 * its name and a "; "-separated list of name=value pairs. _Aufrufe parses that list, and
 * _EinAufruf checks for exactly one call. Executors with positions first write them into a work
 * table and pass its name as @vcTableName, so the tests read that table back. A handler gets the
 * same connection and returns a DataTable, which the executor reads as error codes or result rows.
 * The constructor and Dispose both clear the registered handlers so that no registration reaches
 * another test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using ElvoNex.Datenzugriff.Buchungen;
using ElvoNex.Datenzugriff.Eigenschaftsaenderung;
using ElvoNex.Resourcen;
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
        /// <summary>
        /// Shared server parameters. The logged calls show them as client 1 and editor 7.
        /// </summary>
        private static readonly ServerParameter _Sp = TestDatenbank.Parameter;
        /// <summary>
        /// A fresh database for each test, because xUnit creates a new instance for every test
        /// method.
        /// </summary>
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

        /// <summary>
        /// One logged procedure call, with parameter names looked up case-insensitively.
        /// </summary>
        private sealed class Aufruf
        {
            internal string Prozedur;
            public Dictionary<string, string> Parameter;
        }

        private static List<Aufruf> _Aufrufe()
        {
            // Each pair is split at its first '=', so a value may itself contain '='. An empty
            // parameter string gives an empty dictionary.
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
            // Only the listed parameters are compared; any other parameters of the call are
            // ignored.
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
            // Table and order column are concatenated into the SQL. The logged work-table names
            // already include their brackets.
            return TestDatenbank.Lies("SELECT * FROM " + tabelle + " ORDER BY " + ordnung);
        }

        private static DataTable _Lies(SqliteConnection verbindung, string sql)
        {
            // Runs a query on the connection a handler receives, so it sees the work table the
            // executor filled on that connection. Every row is copied into a DataTable.
            using (var befehl = verbindung.CreateCommand())
            {
                befehl.CommandText = sql;
                var tabelle = new DataTable();
                using (var leser = befehl.ExecuteReader())
                {
                    // All columns are typed object, so SQLite's long, double and string values go
                    // in unchanged, and nulls arrive as DBNull.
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
            // Arguments are taken as code and text in turn, so they must come in pairs.
            for (int i = 0; i < codeUndText.Length; i += 2) tabelle.Rows.Add(codeUndText[i], codeUndText[i + 1]);
            return tabelle;
        }

        private static long _L(object wert)
        {
            // _L and _D convert the long or double values SQLite returns using the invariant
            // culture, so the comparisons do not depend on the current culture.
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
            // Two positions, for branches 1 and 2; only the first has a KeyPrak.
            var parameter = new BuchungsparameterDispoAenderung
            {
                KeyAgru = 4711, KeyAaus = 2, BestNr = 300, LfdNr = 5, Waehrung = "EUR",
                Positionen = new List<BuchungsparameterDispoAenderungPosition>
                {
                    new BuchungsparameterDispoAenderungPosition { KeyFili = 1, PosRef = 3, EkLief = 10.5m, Kurs = 1.1m, EkNetto = 9m, EkBrutto = 10.71m, EkKosten = 0.5m, VkSollBrutto = 29.95m, KeyPrak = 8 },
                    new BuchungsparameterDispoAenderungPosition { KeyFili = 2, PosRef = 4, EkLief = 11m, Kurs = 1m, EkNetto = 9.5m, EkBrutto = 11.3m, EkKosten = 0m, VkSollBrutto = 31m }
                }
            };

            // Execute fills the work table, calls the procedure and returns any errors in
            // Buchungsfehler.
            BuchungsergebnisDispoAenderung ergebnis = new AusfuehrerDispoAenderung(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("SWR_Aktualisiere_Dispo_Preise_IPOS", "@viMandant=1", "@viEditor=7", "@viKeyAgru=4711", "@viKeyAaus=2", "@viBestNr=300", "@viLfdNr=5", "@vcWaehrung=EUR");
            // The logged table name includes its opening bracket and starts with ##DispoAenderung.
            Assert.StartsWith("[##DispoAenderung", aufruf.Parameter["@vcTableName"]);
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "KeyFili");
            // Reading the rows ordered by KeyFili puts them in input order, 1 then 2.
            Assert.Equal(new long[] { 1, 2 }, zeilen.Select(z => _L(z["KeyFili"])));
            Assert.Equal(new long[] { 3, 4 }, zeilen.Select(z => _L(z["PosRef"])));
            Assert.Equal(new[] { 29.95, 31.0 }, zeilen.Select(z => _D(z["VkSollBrutto"])));
            Assert.Equal(8L, _L(zeilen[0]["KeyPrak"]));
            // A KeyPrak left null becomes DBNull in the work table.
            Assert.Equal(DBNull.Value, zeilen[1]["KeyPrak"]);
        }

        #region SpAusfuehrer ohne Ergebniszeilen

        /// <summary>
        /// One theory case: the expected procedure, a delegate that runs the executor against a
        /// database, and the name=value pairs the call must contain.
        /// </summary>
        public sealed class Fall
        {
            internal string Prozedur;
            internal Func<IDbZugriff, IBuchungsergebnis> Buche;
            internal string[] Erwartet;

            /// <summary>
            /// Returns the procedure name so each theory case is shown under it.
            /// </summary>
            public override string ToString()
            {
                return Prozedur;
            }
        }

        /// <summary>
        /// Cases for executors whose call carries only scalar parameters. The expected strings show
        /// the formatting: null as NULL, decimals with a dot, booleans as 1 or 0, and dates with
        /// milliseconds.
        /// </summary>
        public static IEnumerable<object[]> AusfuehrerOhneArbeitstabelle()
        {
            var datum = new DateTime(2026, 3, 1);
            // An empty expectation list checks only that this procedure is called once.
            yield return new object[] { new Fall { Prozedur = "Sp_AlteTransfers_Loeschen",
                Buche = db => new AusfuehrerAlteTransfersLoeschen(db).Execute(_Sp, new BuchungsparameterAlteTransfersLoeschen()), Erwartet = new string[0] } };
            yield return new object[] { new Fall { Prozedur = "SWR_ErzeugeFedas_GG",
                Buche = db => new AusfuehrerSwrErzeugeFedasGg(db).Execute(_Sp, new BuchungsparameterSwrErzeugeFedasGg { FedasGg = "GG1", FedasRefGg = "GG0", Herkunft = 2 }),
                Erwartet = new[] { "@viMandant=1", "@viEditor=7", "@vcFedasGG=GG1", "@vcFedasRefGG=GG0", "@viHerkunft=2" } } };
            // This procedure uses @Mandant and @Userid without the vi prefix, and a null KeyKund
            // is passed as NULL.
            yield return new object[] { new Fall { Prozedur = "Sp_etikett_job",
                Buche = db => new AusfuehrerDruckjobsEtiketten(db).Execute(_Sp, new BuchungsparameterDruckjobsEtiketten { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, PosRef = 4, Menge = 2.5m, BuchArt = 1, PreisDatum = datum, Aktion = 9, Ettyp = "A", DruckTyp = 1, MaxDjobNr = 77, KeyKund = null }),
                Erwartet = new[] { "@Mandant=1", "@Userid=7", "@KeyAgru=4711", "@KeyFili=3", "@Menge=2.5", "@PreisDatum=2026-03-01 00:00:00.000", "@Ettyp=A", "@MaxDjobNr=77", "@KeyKund=NULL" } } };
            yield return new object[] { new Fall { Prozedur = "CreateArtikelEtiketten",
                Buche = db => new AusfuehrerDruckjobsEtikettenBestand(db).Execute(_Sp, new BuchungsparameterDruckjobsEtikettenBestand { KeyAgru = 4711, KeyAaus = 2, DruckTyp = 3, EtikettenTyp = "B", Bestandsarten = 5, MaxDjobNr = 8 }),
                Erwartet = new[] { "@viMandant=1", "@viUserid=7", "@viKeyAgru=4711", "@viKeyAaus=2", "@viBestandsarten=5", "@viDruckTyp=3", "@MaxDjobNr=8", "@EtikettenTyp=B" } } };
            yield return new object[] { new Fall { Prozedur = "SWR_Preislagen_Aktualisieren",
                Buche = db => new AusfuehrerSwrPreislagenAktualisieren(db).Execute(_Sp, new BuchungsparameterSwrPreislagenAktualisieren { KeyAgru = 4711, KeyAaus = 2 }),
                Erwartet = new[] { "@viMandant=1", "@viKeyAgru=4711", "@viKeyAaus=2", "@viEditor=7" } } };
            yield return new object[] { new Fall { Prozedur = "Update_bkor_Auswertungsdaten",
                Buche = db => new AusfuehrerUpdateBkorAuswertungsdaten(db).Execute(_Sp, new BuchungsparameterUpdateBkorAuswertungsdaten { KeyAgru = 4711, KeyAaus = 2, AbDatum = datum }),
                Erwartet = new[] { "@viMandant=1", "@viKeyAgru=4711", "@viKeyAaus=2", "@viEditor=7", "@vdAbDatum=2026-03-01 00:00:00.000" } } };
            yield return new object[] { new Fall { Prozedur = "Sp_AbgangFuerKundenretoure",
                Buche = db => new AusfuehrerAbgangFuerKundenretoure(db).Execute(_Sp, new BuchungsparameterAbgangFuerKundenretoure { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, KeyPosRef = 4, Menge = 1, VkIst = 19.99m, EkNetto = 8m, EkBrutto = 9.52m, KeyPers = 12, KeyKund = 345, BonNr = "B-1" }),
                Erwartet = new[] { "@viMandant=1", "@viEditor=7", "@viPosRef=4", "@viMenge=1", "@vnVkIst=19.99", "@vnEkBrutto=9.52", "@viKeyKund=345", "@viBonNr=B-1" } } };
            yield return new object[] { new Fall { Prozedur = "sp_verkauf_verkM",
                Buche = db => new AusfuehrerVerkauf(db).Execute(_Sp, new BuchungsparameterVerkauf { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, Artkz = 1, PosRef = 4, Menge = 2, VkAkt = 49.9m, VkIst = 45m, Wetter = "S", BuchDatum = datum, KeyPers = 12, KeyKund = 345, Waehrung = "EUR", BonNr = 88, Kurs = 1m, Kasse = 2, KeyKast = 5, BonPos = 1 }),
                Erwartet = new[] { "@viMandant=1", "@viKeyAgru=4711", "@viPosRef=4", "@vnMenge=2", "@vnVkAkt=49.9", "@vnVkIst=45", "@vdBuchDatum=2026-03-01 00:00:00.000", "@viEditor=7", "@viBonNr=88", "@viKasse=2" } } };
            // A null BuchDatum yields @vdBuchDatum=NULL, and the quantity -1 is passed through
            // unchanged.
            yield return new object[] { new Fall { Prozedur = "Sp_Ruecknahme",
                Buche = db => new AusfuehrerRuecknahme(db).Execute(_Sp, new BuchungsparameterRuecknahme { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, KeyPosRef = 4, Artkz = 1, Menge = -1, VkAkt = 49.9m, VkIst = 45m, BuchDatum = null, KeyPers = 12, KeyKund = 345, Waehrung = "EUR", BonNr = 88, ReklGru = "R1", Kasse = 2, KeyKast = 5, BonPos = 3, AgruPrStatus = 1 }),
                Erwartet = new[] { "@viMandant=1", "@viPosRef=4", "@vnMenge=-1", "@vdBuchDatum=NULL", "@viEditor=7", "@vcReklGru=R1", "@viBonPos=3", "@viAgruPrStatus=1" } } };
            // AgruPrStatus true arrives as 1, and a null VkIst arrives as NULL.
            yield return new object[] { new Fall { Prozedur = "Sp_impVerkaufFurn",
                Buche = db => new AusfuehrerVerkaufFurnituren(db).Execute(_Sp, new BuchungsparameterVerkaufFurnituren { KeyAgru = 4711, KeyFili = 3, Menge = 2, VkAkt = 5m, VkIst = null, KeyPers = 12, KeyKund = 345, Kasse = 2, KeyKast = 5, BonNr = 88, BonPos = 2, AgruPrStatus = true }),
                Erwartet = new[] { "@viMandant=1", "@viKeyAgru=4711", "@vnMenge=2", "@vnVkIst=NULL", "@viEditor=7", "@viKasse=2", "@viAgruPrStatus=1" } } };
            // IstStorniert goes out under the parameter name @vlIsStorno.
            yield return new object[] { new Fall { Prozedur = "Sp_ImpRueckAuswahl",
                Buche = db => new AusfuehrerAuswahlRuecknahme(db).Execute(_Sp, new BuchungsparameterAuswahlRuecknahme { KeyFili = 3, Kasse = 2, KeyKast = 5, BonNr = 88, BonPos = 1, AwalKeyFili = 4, AwalBonNr = 99, KeyAgru = 4711, KeyAaus = 2, PosRef = 4, Menge = 1, VkDatum = datum, EditDat = datum, IstStorniert = true, BelegNummer = "BL-7" }),
                Erwartet = new[] { "@viMandant=1", "@viBonNr=88", "@viAwalKeyFili=4", "@viAwalBonNr=99", "@vdVkDatum=2026-03-01 00:00:00.000", "@vlIsStorno=1", "@viEditor=7", "@vcBelegNummer=BL-7" } } };
            yield return new object[] { new Fall { Prozedur = "SP_KARTKARTEART_JOB",
                Buche = db => new AusfuehrerDruckjobsKarteikarten(db).Execute(_Sp, new BuchungsparameterDruckjobsKarteikarten { KeyAgru = 4711, KeyAaus = 2, MaxDjobNr = 6, DruckTyp = 2 }),
                Erwartet = new[] { "@Mandant=1", "@Userid=7", "@KeyAgru=4711", "@KeyAaus=2", "@DruckTyp=2", "@MaxDjobNr=6" } } };
            // KeyAgru is not set, so @kabp_key_agru is NULL.
            yield return new object[] { new Fall { Prozedur = "Sp_ImpKassBonPos",
                Buche = db => new AusfuehrerKassenBonPositionen(db).Execute(_Sp, new BuchungsparameterKassenBonPositionen { kabp_key_fili = 3, kabp_kasse = 2, kabp_bonnr = 88, kabp_bonpos = 1, kabp_bezeichnung = "Hemd", kabp_menge = 2, kabp_gesamt = 59.8m }),
                Erwartet = new[] { "@kabp_mandant=1", "@kabp_key_fili=3", "@kabp_kasse=2", "@kabp_bonnr=88", "@kabp_bezeichnung=Hemd", "@kabp_menge=2", "@kabp_gesamt=59.8", "@kabp_key_agru=NULL" } } };
        }

        [Theory]
        [MemberData(nameof(AusfuehrerOhneArbeitstabelle))]
        public void SpAusfuehrer_rufen_ihre_Prozedur_einmal_mit_den_Parametern_aus_der_Eingabe(Fall fall)
        {
            // No handler is registered here, so the call is only logged and the result must be
            // free of errors.
            IBuchungsergebnis ergebnis = fall.Buche(_Db);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            _EinAufruf(fall.Prozedur, fall.Erwartet);
        }

        [Fact]
        public void WePreisAenderung_schreibt_die_Positionen_in_die_Arbeitstabelle()
        {
            // Both positions share PosRef 3 but differ in branch and KeyWpag.
            var parameter = new BuchungsparameterWePreisAenderung
            {
                KeyAgru = 4711, KeyAaus = 2, KeyWkop = 66,
                Positionen = new List<BuchungsparameterWePreisAenderungPosition>
                {
                    new BuchungsparameterWePreisAenderungPosition { KeyFili = 1, PosRef = 3, EkNetto = 9m, VkSollBrutto = 29.95m, KeyWpag = 5 },
                    new BuchungsparameterWePreisAenderungPosition { KeyFili = 2, PosRef = 3, EkNetto = 9.5m, VkSollBrutto = 31m, KeyWpag = 6 }
                }
            };

            // Header values become procedure parameters and positions become work-table rows, as
            // in the Dispo change test.
            BuchungsergebnisWePreisAenderung ergebnis = new AusfuehrerWePreisAenderung(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("SWR_Aktualisiere_We_Preise", "@viMandant=1", "@viEditor=7", "@viKeyAgru=4711", "@viKeyAaus=2", "@viKeyWkop=66");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "KeyFili");
            Assert.Equal(new long[] { 5, 6 }, zeilen.Select(z => _L(z["KeyWpag"])));
            Assert.Equal(new[] { 9.0, 9.5 }, zeilen.Select(z => _D(z["EkNetto"])));
        }

        [Fact]
        public void MengenKorrektur_uebernimmt_nur_Positionen_ohne_negative_Menge_in_die_Tabelle_der_Datenbank()
        {
            var parameter = new BuchungsparameterMengenKorrekturFuerLagerRetoure
            {
                Positionen = new List<BuchungMengenKorrekturFuerLagerRetourenPosition>
                {
                    new BuchungMengenKorrekturFuerLagerRetourenPosition { KeyRvwp = 10, Menge = 2 },
                    new BuchungMengenKorrekturFuerLagerRetourenPosition { KeyRvwp = 11, Menge = -1 },
                    new BuchungMengenKorrekturFuerLagerRetourenPosition { KeyRvwp = 12, Menge = 0 }
                }
            };

            BuchungsergebnisMengenKorrekturFuerLagerRetoure ergebnis = new AusfuehrerMengenKorrekturFuerLagerRetoure(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("SWR_MengeKorrekturFuerLagerRetoure", "@viMandant=1", "@viEditor=7");
            // This work table uses the __ prefix instead of ##.
            Assert.StartsWith("[__MengeKorrekturFuerLagerRetoure", aufruf.Parameter["@vcTableName"]);
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "KeyRvwp");
            // Position 11 with quantity -1 is left out, while position 12 with quantity 0 is kept.
            // So only keys 10 and 12 reach the table.
            Assert.Equal(new long[] { 10, 12 }, zeilen.Select(z => _L(z["KeyRvwp"])));
            Assert.Equal(new long[] { 2, 0 }, zeilen.Select(z => _L(z["Menge"])));
            // Every row also carries the client of the server parameters.
            Assert.All(zeilen, z => Assert.Equal(1L, _L(z["Mandant"])));
        }

        #endregion

        #region SpAusfuehrerMitErgebnisErrorCode

        /// <summary>
        /// Cases for executors that read ErrorCode/ErrorText rows returned by their procedure. The
        /// theory runs each case with the same three-row handler.
        /// </summary>
        public static IEnumerable<object[]> AusfuehrerMitFehlercodes()
        {
            var datum = new DateTime(2026, 3, 1);
            // BestNr is the only input, and it goes out as @viBestNr.
            yield return new object[] { new Fall { Prozedur = "SWR_Vereinheitliche_Liefertermine",
                Buche = db => new AusfueherEinheitlicherLiefertermin(db).Execute(_Sp, new Liefertermin { BestNr = 300 }),
                Erwartet = new[] { "@viMandant=1", "@viBestNr=300", "@viEditor=7" } } };
            // The result parameter @riErrorCode is passed as NULL.
            yield return new object[] { new Fall { Prozedur = "BST_Sort_Dispo_Verteilung",
                Buche = db => new AusfuehrerDispoVerteilung(db).Execute(_Sp, new BuchungsparameterDispoVerteilung { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, Sortiment = "S", Buchungsdatum = datum, Lieferschein = 1 }),
                Erwartet = new[] { "@viMandant=1", "@viKeyFiliVon=1", "@viKeyFiliAn=2", "@vcSortiment=S", "@vdBuchdatum=2026-03-01 00:00:00.000", "@riErrorCode=NULL", "@llLieferschein=1" } } };
            // The comma list of Wezi keys is passed unchanged as @vcPositionen.
            yield return new object[] { new Fall { Prozedur = "SWR_Loese_Rechnungszuordnungen_auf",
                Buche = db => new AusfuehrerLoeseRechnungszuordnungenAuf(db).Execute(_Sp, new BuchungsparameterLoeseRechnungszuordnungenAuf { KeyIvod = 5, KeyIvok = 6, StringlisteKeyWezi = "1,2" }),
                Erwartet = new[] { "@viMandant=1", "@viKeyIvod=5", "@viKeyIvok=6", "@vcPositionen=1,2" } } };
            yield return new object[] { new Fall { Prozedur = "Sp_Sort_War_Eing_Storno",
                Buche = db => new AusfuehrerWareneingangStorno(db).Execute(_Sp, new BuchungsparameterWareneingangStorno { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, Sortiment = "S", DjLieferschein = 1, KeyPers = 12 }),
                Erwartet = new[] { "@viMandant=1", "@viEditor=7", "@viKeyFili=3", "@vcBkorReferenz=NULL", "@viKeyPers=12" } } };
            yield return new object[] { new Fall { Prozedur = "Sp_Sort_Zugang_Abgang",
                Buche = db => new AusfuehrerZugangAbgang(db).Execute(_Sp, new BuchungsparameterZugangAbgang { KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, Buchart = 4, Sortiment = "S", Memo = "m", Buchdatum = datum, DjLieferschein = 1, Bridge = true, Buchgrund = "G" }),
                Erwartet = new[] { "@viMandant=1", "@viEditor=7", "@viBuchart=4", "@vcMemo=m", "@vlBridge=1", "@vcBuchgrund=G" } } };
            // With the Bestand executor, BestandAktualisieren true appears as @vlBuchen=1, under
            // names with the vi/vl prefixes.
            yield return new object[] { new Fall { Prozedur = "SWR_Update_bkor_Bestand",
                Buche = db => new AusfuehrerSwrUpdateBkorBestand(db).Execute(_Sp, new UpdateBkor { KeyAgru = 4711, KeyAaus = 2, Etiketten = true, Karteikarte = false, BestandAktualisieren = true }),
                Erwartet = new[] { "@viMandant=1", "@viKeyAaus=2", "@vlEtiketten=1", "@vlKarteikarten=0", "@vlBuchen=1" } } };
            // The Dispo executor reads DispoAktualisieren instead and uses parameter names without
            // the v prefix, such as @KeyAaus and @lBuchen.
            yield return new object[] { new Fall { Prozedur = "SWR_Update_bkor_Dispo",
                Buche = db => new AusfuehrerSwrUpdateBkorDispo(db).Execute(_Sp, new UpdateBkor { KeyAgru = 4711, KeyAaus = 2, Etiketten = false, Karteikarte = true, DispoAktualisieren = true }),
                Erwartet = new[] { "@viMandant=1", "@KeyAaus=2", "@lEtiketten=0", "@lKarteikarten=1", "@lBuchen=1" } } };
            yield return new object[] { new Fall { Prozedur = "SWR_Verteile_Rechnungsrabatte",
                Buche = db => new AusfuehrerVerteileRechnungsrabatte(db).Execute(_Sp, new BuchungsparameterVerteileRechnungsrabatte { KeyIvod = 5, KeyIvok = 6 }),
                Erwartet = new[] { "@viMandant=1", "@viKeyIvod=5", "@viKeyIvok=6" } } };
            // A null KeyPrak goes out as NULL, and the rebate keeps its decimal form 12.5.
            yield return new object[] { new Fall { Prozedur = "SWR_Reduziere_Artikelpreise",
                Buche = db => new AusfuehrerReduziereArtikelpreise(db).Execute(_Sp, new BuchungsparameterReduziereArtikelpreise { KeyPrak = null, Rabatt = 12.5m, ListeKeyAgru = "4711,4712" }),
                Erwartet = new[] { "@viMandant=1", "@viKeyPrak=NULL", "@vnRabatt=12.5", "@vcListeKeyAgru=4711,4712", "@viEditor=7" } } };
            yield return new object[] { new Fall { Prozedur = "SWR_Uebernehme_Rechnungspreise",
                Buche = db => new AusfuehrerUebernehmeRechnungspreise(db).Execute(_Sp, new BuchungsparameterUebernehmeRechnungspreise { KeyIvod = 5, KeyIvok = 6, RabatteInArtikel = true }),
                Erwartet = new[] { "@viMandant=1", "@viKeyIvod=5", "@viKeyIvok=6", "@vlRabatteInArtikel=1" } } };
        }

        private sealed class Liefertermin : IBuchungsparameterEinheitlicherLiefertermin
        {
            public int BestNr { get; set; }
        }

        /// <summary>
        /// Implements both update interfaces so that one class can feed the Bestand executor and
        /// the Dispo executor.
        /// </summary>
        private sealed class UpdateBkor : IBuchungsparameterUpdateBkorBestand, IBuchungsparameterUpdateBkorDispo
        {
            public int KeyAgru { get; set; }
            public byte KeyAaus { get; set; }
            public bool Etiketten { get; set; }
            public bool Karteikarte { get; set; }
            public bool BestandAktualisieren { get; set; }
            public bool DispoAktualisieren { get; set; }
        }

        /// <summary>
        /// Builds the expected text of a translated error: the German resource for the key, then in
        /// parentheses the resource for Fehlercode and the code. For code 3 that is the key's text
        /// followed by " (", the Fehlercode text and " 3)".
        /// </summary>
        private static string _Uebersetzt(string schluessel, int code)
        {
            WinWaResourcenManager resourcen = WinWaResourcenManager.ErstelleResourcenManager("DE");
            return resourcen[schluessel] + " (" + resourcen["Fehlercode"] + " " + code + ")";
        }

        [Theory]
        [MemberData(nameof(AusfuehrerMitFehlercodes))]
        public void Fehlercodes_der_Prozedur_ausser_0_werden_uebersetzte_Buchungsfehler(Fall fall)
        {
            // The handler is registered under the dbo.-qualified name, ignores its inputs and
            // returns the same three rows every time.
            SqlServerStandInFabrik.RegistriereProzedur("dbo." + fall.Prozedur, (v, p) => _Fehlercodes(0, "", 3, "Testfehler_Bestand", 5, null));

            IBuchungsergebnis ergebnis = fall.Buche(_Db);

            // Code 0 produces no message. Code 3 uses its text as the resource key. Code 5 has no
            // text and falls back to VorgangFehlgeschlagen. That leaves two messages, in row
            // order.
            Assert.Equal(new[] { _Uebersetzt("Testfehler_Bestand", 3), _Uebersetzt("VorgangFehlgeschlagen", 5) },
                         ergebnis.Buchungsfehler.Fehlermeldungen.Select(f => f.Fehlermeldung));
            // The call must still be logged once with the expected parameters.
            _EinAufruf(fall.Prozedur, fall.Erwartet);
        }

        [Fact]
        public void Ohne_Fehlerzeilen_ist_das_Ergebnis_fehlerfrei_und_ein_eigener_Uebersetzer_wird_verwendet()
        {
            var parameter = new BuchungsparameterZugangAbgang { KeyAgru = 1, KeyAaus = 1, KeyFili = 1, Buchdatum = new DateTime(2026, 1, 1) };
            // Without a handler no error rows come back, so the result is free of errors.
            Assert.False(new AusfuehrerZugangAbgang(_Db).Execute(_Sp, parameter).Buchungsfehler.HatFehler());

            // This time the handler is registered under the bare name. The code-0 row is skipped
            // even though it carries a text.
            SqlServerStandInFabrik.RegistriereProzedur("Sp_Sort_Zugang_Abgang", (v, p) => _Fehlercodes(0, "ok", 9, "Gesperrt"));
            BuchungsergebnisZugangAbgang ergebnis = new AusfuehrerZugangAbgang(_Db, new TestUebersetzer()).Execute(_Sp, parameter);

            // The custom translator replaces the resource lookup and gives 9:Gesperrt:1, where 1
            // is the client.
            Assert.Equal(new[] { "9:Gesperrt:1" }, ergebnis.Buchungsfehler.Fehlermeldungen.Select(f => f.Fehlermeldung));
        }

        private sealed class TestUebersetzer : IErrorCodeUebersetzer
        {
            public string Uebersetze(ServerParameter serverParameter, BuchungsrueckgabewertErrorCode rueckgabewert)
            {
                // Joins code, text and the client of the server parameters with colons.
                return rueckgabewert.ErrorCode + ":" + rueckgabewert.ErrorText + ":" + serverParameter.Mandant;
            }
        }

        [Fact]
        public void DispoEkKonditionen_Prozedur_liest_die_Arbeitstabelle_auf_derselben_Verbindung()
        {
            // The handler reads the work table named in @vcTableName on its own connection. It
            // returns code 7 for every row whose EkNetto exceeds EkBrutto and 0 for every other
            // row.
            SqlServerStandInFabrik.RegistriereProzedur("SWR_Aktualisiere_Dispo_Ek_Konditionen", (v, p) =>
                _Lies(v, "SELECT CASE WHEN EkNetto > EkBrutto THEN 7 ELSE 0 END AS ErrorCode, 'EkNettoZuHoch' AS ErrorText FROM " + p["@vcTableName"] + " ORDER BY KeyFili"));
            var parameter = new BuchungsparameterDispoEkKonditionen
            {
                BestNr = 300, KeyAgru = 4711, KeyAaus = 2, LfdNr = 5, Waehrung = "EUR",
                Positionen = new List<BuchungsparameterDispoEkKonditionenPosition>
                {
                    new BuchungsparameterDispoEkKonditionenPosition { KeyFili = 1, PosRef = 3, EkNetto = 9m, EkBrutto = 10.71m, KeyAkez = 2, KeyWpag = 4 },
                    new BuchungsparameterDispoEkKonditionenPosition { KeyFili = 2, PosRef = 3, EkNetto = 12m, EkBrutto = 11m, KeyAkez = 2, KeyWpag = 4 }
                }
            };

            BuchungsergebnisDispoEkKonditionen ergebnis = new AusfuehrerDispoEkKonditionen(_Db).Execute(_Sp, parameter);

            // Only branch 2 has EkNetto 12 above EkBrutto 11, so a single message with code 7
            // results.
            Assert.Equal(new[] { _Uebersetzt("EkNettoZuHoch", 7) }, ergebnis.Buchungsfehler.Fehlermeldungen.Select(f => f.Fehlermeldung));
            Aufruf aufruf = _EinAufruf("SWR_Aktualisiere_Dispo_Ek_Konditionen", "@viMandant=1", "@viEditor=7", "@vcWaehrung=EUR");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "KeyFili");
            // BestNr and LfdNr from the header are repeated in every work-table row.
            Assert.Equal(new long[] { 300, 300 }, zeilen.Select(z => _L(z["Bestnr"])));
            Assert.Equal(new long[] { 1, 2 }, zeilen.Select(z => _L(z["KeyFili"])));
            Assert.Equal(new long[] { 5, 5 }, zeilen.Select(z => _L(z["LfdNr"])));
        }

        [Fact]
        public void DispoMinus_kuerzt_die_Referenz_auf_100_Zeichen_in_der_Arbeitstabelle()
        {
            var parameter = new BuchungsparameterDispoMinus
            {
                KeyAgru = 4711, KeyAaus = 2, KeyFili = 3, Memo = "m", Buchungsdatum = new DateTime(2026, 3, 1), FsName = "FS", FsNummer = 1, FsAnzahl = 2, FsEan = "400",
                Positionen = new List<IBuchungsparameterDispoMinusPosition>
                {
                    new BuchungsparameterDispoMinusPosition { PosRef = 3, Menge = 2, Bestellnummer = 300, LaufendeNummer = 1, Referenz = new string('x', 120) },
                    new BuchungsparameterDispoMinusPosition { PosRef = 4, Menge = 1, Bestellnummer = 300, LaufendeNummer = 2, Referenz = null }
                }
            };

            BuchungsergebnisDispoMinus ergebnis = new AusfuehrerDispoMinus(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("bst_sort_bestell_minus_IPOS", "@viMandant=1", "@viKeyFili=3", "@vcMemo=m", "@vdBuDat=2026-03-01 00:00:00.000", "@vlLaptop=0", "@vcFsEan=400");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "PosRef");
            Assert.Equal(new long[] { 2, 1 }, zeilen.Select(z => _L(z["Menge"])));
            // The 120-character reference is cut to 100 characters; a null reference becomes
            // DBNull.
            Assert.Equal(100, ((string)zeilen[0]["Referenz"]).Length);
            Assert.Equal(DBNull.Value, zeilen[1]["Referenz"]);
        }

        [Fact]
        public void DispoPlus_schreibt_Positionen_und_Valuta_nur_wenn_groesser_0()
        {
            var parameter = new BuchungsparameterDispoPlus
            {
                KeyAgru = 4711, KeyAaus = 2, KeyLief = 9, Liefertermin = new DateTime(2026, 4, 1), Bestellnummer = 300, LfdNr = 5, Waehrung = "EUR", Buchungsdatum = new DateTime(2026, 3, 1),
                Positionen = new List<IBuchungsparameterDispoPlusPosition>
                {
                    new BuchungsparameterDispoPlusPosition { KeyFili = 1, PosRef = 3, Menge = 4, EkNetto = 9m, VkSollBrutto = 29.95m, Valuta = 30, FsName = "FS1" },
                    new BuchungsparameterDispoPlusPosition { KeyFili = 2, PosRef = 3, Menge = 6, EkNetto = 9m, VkSollBrutto = 29.95m, Valuta = 0 }
                }
            };

            BuchungsergebnisDispoPlus ergebnis = new AusfuehrerDispoPlus(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            Aufruf aufruf = _EinAufruf("BST_SORT_BESTELL_POS_IPOS", "@viMandant=1", "@viKeyLief=9", "@viBestNr=300", "@viLfdNr=5", "@vdLiefZeit=2026-04-01 00:00:00.000", "@viKeyVert=NULL");
            // This work table names the branch column Key_Fili, not KeyFili.
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "Key_Fili");
            Assert.Equal(new long[] { 4, 6 }, zeilen.Select(z => _L(z["Menge"])));
            // Valuta 30 is written, while Valuta 0 becomes DBNull.
            Assert.Equal(30L, _L(zeilen[0]["Valuta"]));
            Assert.Equal(DBNull.Value, zeilen[1]["Valuta"]);
        }

        [Fact]
        public void Wareneingang_fuellt_die_Arbeitstabelle_und_meldet_die_Fehler_der_Prozedur()
        {
            // The handler returns code 2 for each row with Menge above 5. Of the quantities 4 and
            // 8, only the second fails.
            SqlServerStandInFabrik.RegistriereProzedur("BST_War_Eing_Sort_IPOS", (v, p) =>
                _Lies(v, "SELECT CASE WHEN Menge > 5 THEN 2 ELSE 0 END AS ErrorCode, 'MengeZuGross' AS ErrorText FROM " + p["@vcTableName"]));
            var parameter = new BuchungsparameterWareneingang
            {
                KeyAgru = 4711, KeyAaus = 2, EingangsDatum = new DateTime(2026, 3, 1), LieferscheinNr = "LS1", RechnungsNr = "R1", DjLieferschein = 1, KeyPers = 12, Beig = "B",
                Positionen = new List<IBuchungsparameterWareneingangPosition>
                {
                    new BuchungsparameterWareneingangPosition { KeyFili = 1, PosRef = 3, Menge = 4, BestNr = 300, LfdNr = 1, EkNetto = 9m },
                    new BuchungsparameterWareneingangPosition { KeyFili = 2, PosRef = 3, Menge = 8, BestNr = 300, LfdNr = 1, EkNetto = 9m, KeyFiliBst = 1 }
                }
            };

            BuchungsergebnisWareneingang ergebnis = new AusfuehrerWareneingang(_Db).Execute(_Sp, parameter);

            Assert.Equal(new[] { _Uebersetzt("MengeZuGross", 2) }, ergebnis.Buchungsfehler.Fehlermeldungen.Select(f => f.Fehlermeldung));
            Aufruf aufruf = _EinAufruf("BST_War_Eing_Sort_IPOS", "@viMandant=1", "@viEditor=7", "@vcLieferscheinnr=LS1", "@vcRechnungsNr=R1", "@vdRechnungsdatum=NULL", "@vcBkorReferenz=NULL", "@vcBeig=B");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "Key_Fili");
            Assert.Equal(new long[] { 4, 8 }, zeilen.Select(z => _L(z["Menge"])));
            // An unset KeyFiliBst gives DBNull in Key_Fili_Org, and the value 1 is copied.
            Assert.Equal(DBNull.Value, zeilen[0]["Key_Fili_Org"]);
            Assert.Equal(1L, _L(zeilen[1]["Key_Fili_Org"]));
        }

        #endregion

        #region SpAusfuehrerMitErgebnis: Warenbewegungen

        /// <summary>
        /// Handler for the wabe procedures. It echoes the work-table rows ordered by pos_ref and
        /// marks a row as booked (OK 1, status 0) when its quantity is positive. Otherwise the row
        /// is marked not booked, with status 4.
        /// </summary>
        private static DataTable _WabeZeilenMitErgebnis(SqliteConnection verbindung, IReadOnlyDictionary<string, object> parameter)
        {
            return _Lies(verbindung, "SELECT wabe_von_key_Fili, wabe_an_key_fili, wabe_key_agru, wabe_key_aaus, wabe_pos_ref, wabe_menge, wabe_budat, wabe_Key_Pers, wabe_Referenz, "
                                     + "CASE WHEN wabe_menge > 0 THEN 1 ELSE 0 END AS wabe_buchung_OK, CASE WHEN wabe_menge > 0 THEN 0 ELSE 4 END AS wabe_Status FROM "
                                     + parameter["@vcTableName"] + " ORDER BY wabe_pos_ref");
        }

        private static List<BuchungFilialverschiebungPosition> _FilialPositionen()
        {
            // The second transfer has quantity 0 and so comes back as not booked.
            return new List<BuchungFilialverschiebungPosition>
            {
                new BuchungFilialverschiebungPosition { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, PosRef = 3, Menge = 5, Buchungsdatum = new DateTime(2026, 3, 1) },
                new BuchungFilialverschiebungPosition { VonKeyFiliale = 1, AnKeyFiliale = 4, KeyAgru = 4711, KeyAaus = 2, PosRef = 4, Menge = 0, Buchungsdatum = new DateTime(2026, 3, 1) }
            };
        }

        [Theory]
        [InlineData("SWR_Warenbewegung_IPOS_Ohne_Wabe", false)]
        [InlineData("SWR_Warenbewegung_Transfer_Ausg_IPOS_Ohne_Wabe", true)]
        public void Filialverschiebung_und_Transferausgang_buchen_ueber_die_Wabe_Tabelle(string prozedur, bool transferausgang)
        {
            SqlServerStandInFabrik.RegistriereProzedur(prozedur, _WabeZeilenMitErgebnis);
            var parameter = new BuchungsparameterFilialverschiebung { PcName = "PC1", Lieferschein = 1, NegativerBestandErlaubt = true, Positionen = _FilialPositionen() };
            // Both executors derive from AusfuehrerFilialverschiebungbasis and differ in procedure
            // and in the name of the delivery-note parameter.
            AusfuehrerFilialverschiebungbasis ausfuehrer = transferausgang ? (AusfuehrerFilialverschiebungbasis)new AusfuehrerTransferausgang(_Db) : new AusfuehrerFilialverschiebung(_Db);

            BuchungsergebnisFilialverschiebung ergebnis = ausfuehrer.Execute(_Sp, parameter);

            // Only the zero-quantity transfer to branch 4 fails. Its message names that branch,
            // and Zusatz holds the translation of the message itself with code 4.
            FehlerEintrag fehler = Assert.Single(ergebnis.Buchungsfehler.Fehlermeldungen);
            Assert.StartsWith("Fehler beim Buchen von", fehler.Fehlermeldung);
            Assert.Contains("AnKeyFiliale 4", fehler.Fehlermeldung);
            Assert.Equal(_Uebersetzt(fehler.Fehlermeldung, 4), fehler.Zusatz);
            // The delivery-note value goes out as @viKzLieferscheinDruck for the transfer variant
            // and as @viLieferschein otherwise.
            Aufruf aufruf = _EinAufruf(prozedur, "@viMandant=1", "@viEditor=7", "@vlNegativerBestandErlaubt=1", transferausgang ? "@viKzLieferscheinDruck=1" : "@viLieferschein=1");
            string tabelle = aufruf.Parameter["@vcTableName"];
            Assert.StartsWith("[__Filialverschiebung", tabelle);
            var zeilen = _Zeilen(tabelle, "wabe_pos_ref");
            // PcName from the parameter object is written into every row.
            Assert.Equal(new[] { "PC1", "PC1" }, zeilen.Select(z => (string)z["wabe_PCName"]));
            Assert.Equal(new long[] { 2, 4 }, zeilen.Select(z => _L(z["wabe_an_key_fili"])));
            // The reference is built from the target branch, then 0.0, then a 36-character token
            // of hex digits and dashes, then 1 or 2 in position order.
            Assert.Matches(@"^2\.0\.0\.[0-9a-f-]{36}\.1$", (string)zeilen[0]["wabe_Referenz"]);
            Assert.Matches(@"^4\.0\.0\.[0-9a-f-]{36}\.2$", (string)zeilen[1]["wabe_Referenz"]);

            // The work table is still readable after Execute and is dropped only by
            // FuehreAbschlussarbeitenAus.
            ausfuehrer.FuehreAbschlussarbeitenAus();

            // The brackets are trimmed because sqlite_master holds the bare table name.
            Assert.Empty(TestDatenbank.Lies("SELECT name FROM sqlite_master WHERE name = '" + tabelle.Trim('[', ']') + "'"));
        }

        [Fact]
        public void Transfereingang_liest_die_Rueckgabezeilen_und_meldet_die_nicht_gebuchten()
        {
            SqlServerStandInFabrik.RegistriereProzedur("SWR_Warenbewegung_transfer_IPOS", _WabeZeilenMitErgebnis);
            // The quantities are 5 and -1, and the handler fails the second with status 4.
            var parameter = new BuchungsparameterTranfereingang
            {
                PcName = "PC1", Lieferschein = 2,
                Positionen = new List<BuchungTransfereingangPosition>
                {
                    new BuchungTransfereingangPosition { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, PosRef = 3, Menge = 5, KeyPers = 12, BkorNummer = 80, BkorBeBwNr = 81 },
                    new BuchungTransfereingangPosition { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, PosRef = 4, Menge = -1, KeyPers = 12 }
                }
            };
            var ausfuehrer = new AusfuehrerTransfereingang(_Db);

            BuchungsergebnisTranfereingang ergebnis = ausfuehrer.Execute(_Sp, parameter);

            FehlerEintrag fehler = Assert.Single(ergebnis.Buchungsfehler.Fehlermeldungen);
            Assert.Contains("PosRef 4", fehler.Fehlermeldung);
            // Here the code is part of the message itself, not of Zusatz.
            Assert.Contains("(" + WinWaResourcenManager.ErstelleResourcenManager("DE")["Fehlercode"] + " 4)", fehler.Fehlermeldung);
            Aufruf aufruf = _EinAufruf("SWR_Warenbewegung_transfer_IPOS", "@viMandant=1", "@viEditor=7", "@viLieferschein=2");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "wabe_pos_ref");
            // BkorNummer 80 reaches wabe_bkor_nummer, while the unset one stays DBNull.
            Assert.Equal(new object[] { 80L, DBNull.Value }, zeilen.Select(z => z["wabe_bkor_nummer"] is DBNull ? (object)DBNull.Value : _L(z["wabe_bkor_nummer"])));
            Assert.Equal(new long[] { 12, 12 }, zeilen.Select(z => _L(z["wabe_Key_Pers"])));
        }

        [Theory]
        [InlineData("SWR_Warenbewegung_Transfer_Ausg_Storno_IPOS")]
        [InlineData("SWR_TransferAbgangFuerRetouren")]
        [InlineData("SWR_Warenbewegung_Transfer_Storno_IPOS")]
        [InlineData("SWR_Warenbewegung_IPOS_Ohne_Wabe")]
        public void Transfereingang_Storno_und_Empfaenge_buchen_ueber_die_Wabe_Tabelle(string prozedur)
        {
            SqlServerStandInFabrik.RegistriereProzedur(prozedur, _WabeZeilenMitErgebnis);
            // Only the executor without a transfer account negates the quantities before writing
            // them.
            bool ohneTransferkonto = prozedur == "SWR_Warenbewegung_IPOS_Ohne_Wabe";
            var parameter = new BuchungsparameterTransfereingangStorno
            {
                PcName = "PC1", Lieferschein = 1, StornoalsRetouren = 1, NegativerBestandErlaubt = 1, IstEmpfangStornoOhneTransferkonto = ohneTransferkonto,
                Positionen = new List<BuchungTransfereingangPosition>
                {
                    new BuchungTransfereingangPosition { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, PosRef = 3, Menge = -5 },
                    new BuchungTransfereingangPosition { VonKeyFiliale = 1, AnKeyFiliale = 2, KeyAgru = 4711, KeyAaus = 2, PosRef = 4, Menge = 7 }
                }
            };
            // Maps each procedure name to its executor. All four are used as
            // AusfuehrerTransfereingangStorno, and the retoure variant gets its
            // ErrorCodeUebersetzer passed explicitly.
            var ausfuehrer = new Dictionary<string, Func<AusfuehrerTransfereingangStorno>>
            {
                { "SWR_Warenbewegung_Transfer_Ausg_Storno_IPOS", () => new AusfuehrerTransfereingangStorno(_Db) },
                { "SWR_TransferAbgangFuerRetouren", () => new AusfuehrerEmpfangFuerRetoure(_Db, new ErrorCodeUebersetzer()) },
                { "SWR_Warenbewegung_Transfer_Storno_IPOS", () => new AusfuehrerEmpfangStornoMitTransferkonto(_Db) },
                { "SWR_Warenbewegung_IPOS_Ohne_Wabe", () => new AusfuehrerEmpfangStornoOhneTransferkonto(_Db) }
            }[prozedur]();

            BuchungsergebnisTranfereingangStorno ergebnis = ausfuehrer.Execute(_Sp, parameter);

            FehlerEintrag fehler = Assert.Single(ergebnis.Buchungsfehler.Fehlermeldungen);
            // Negated, the table holds 5 and -7, so the handler fails PosRef 4. Unchanged, -5
            // fails PosRef 3.
            Assert.Contains(ohneTransferkonto ? "PosRef 4" : "PosRef 3", fehler.Fehlermeldung);
            Aufruf aufruf = _EinAufruf(prozedur, "@viMandant=1", "@viEditor=7", "@viLieferschein=1");
            var zeilen = _Zeilen(aufruf.Parameter["@vcTableName"], "wabe_pos_ref");
            Assert.Equal(ohneTransferkonto ? new long[] { 5, -7 } : new long[] { -5, 7 }, zeilen.Select(z => _L(z["wabe_menge"])));
            // All four variants use a work table whose name begins with __TransfereingangStorno.
            Assert.StartsWith("[__TransfereingangStorno", aufruf.Parameter["@vcTableName"]);

            ausfuehrer.FuehreAbschlussarbeitenAus();

            // As with the transfers, FuehreAbschlussarbeitenAus must have dropped the work table.
            Assert.Empty(TestDatenbank.Lies("SELECT name FROM sqlite_master WHERE name = '" + aufruf.Parameter["@vcTableName"].Trim('[', ']') + "'"));
        }

        [Theory]
        [InlineData("SWR_Warenbewegung_IPOS", "@viLieferschein=3")]
        [InlineData("SWR_Warenbewegung_Transfer_Ausg_IPOS", "@viKzLieferscheinDruck=3")]
        public void Verteilungen_melden_jede_nicht_gebuchte_Rueckgabezeile(string prozedur, string lieferschein)
        {
            // The handler returns three result rows without reading any table: one booked, one not
            // booked with status 9, and one with OK and status both NULL.
            SqlServerStandInFabrik.RegistriereProzedur(prozedur, (v, p) =>
                _Lies(v, "SELECT 1 AS wabe_bebw_nummer, 1 AS wabe_von_key_Fili, 2 AS wabe_an_key_fili, 4711 AS wabe_key_agru, 2 AS wabe_key_aaus, 3 AS wabe_pos_ref, 5.0 AS wabe_menge, 1 AS wabe_buchung_OK, 0 AS wabe_Status "
                         + "UNION ALL SELECT 2, 1, 3, 4711, 2, 4, 6.0, 0, 9 UNION ALL SELECT 3, 1, 4, 4711, 2, 5, 7.0, NULL, NULL"));
            // No positions are set here, so the result rows come only from the handler.
            var parameter = new BuchungsparameterVerteilung { PcName = "PC1", Lieferschein = 3, NegativerBestandErlaubt = false };
            AusfuehrerVerteilungBasis ausfuehrer = prozedur == "SWR_Warenbewegung_IPOS" ? (AusfuehrerVerteilungBasis)new AusfuehrerVerteilung(_Db) : new AusfuehrerVerteilungTransfer(_Db);

            BuchungsergebnisVerteilung ergebnis = ausfuehrer.Execute(_Sp, parameter);

            var fehler = ergebnis.Buchungsfehler.Fehlermeldungen.Select(f => f.Fehlermeldung).ToList();
            // The row with OK 0 and the row with OK NULL both count as not booked, in row order.
            Assert.Equal(2, fehler.Count);
            Assert.Contains("AnKeyFiliale 3", fehler[0]);
            // Only the first message is checked for its code, 9.
            Assert.Contains(WinWaResourcenManager.ErstelleResourcenManager("DE")["Fehlercode"] + " 9)", fehler[0]);
            Assert.Contains("AnKeyFiliale 4", fehler[1]);
            // @vlErstverteilung=1 is also sent, although this test does not set it on the
            // parameter object.
            _EinAufruf(prozedur, "@viMandant=1", "@viEditor=7", "@vcPcName=PC1", lieferschein, "@vlNegativerBestandErlaubt=0", "@vlErstverteilung=1");
        }

        [Fact]
        public void ZugangFuerRetoure_gibt_die_Retourenschluessel_der_Prozedur_zurueck()
        {
            // The handler wraps the comma list in brackets, reads it as a JSON array with
            // json_each and returns each key plus 100.
            SqlServerStandInFabrik.RegistriereProzedur("Sp_ZugangFuerRetoure", (v, p) =>
                _Lies(v, "SELECT CAST(value AS INTEGER) + 100 AS RetourenKey FROM json_each('[' || " + "'" + p["@vcRetourenKeys"] + "'" + " || ']')"));
            var parameter = new BuchungsparameterZugangFuerRetoure { BuchDatum = new DateTime(2026, 3, 1), Lieferantenantwort = 2, KeyFiliBestand = 3, BestandGebucht = true, RetourenKeys = "11,12" };

            BuchungsergebnisZugangFuerRetoure ergebnis = new AusfuehrerZugangFuerRetoure(_Db).Execute(_Sp, parameter);

            Assert.False(ergebnis.Buchungsfehler.HatFehler());
            // The executor reads the RetourenKey rows into RetoureKeys, so 11 and 12 come back as
            // 111 and 112.
            Assert.Equal(new[] { 111, 112 }, ergebnis.RetoureKeys);
            // The Kundeinformiert flag, not set on the parameter object, is sent as 0.
            _EinAufruf("Sp_ZugangFuerRetoure", "@viMandant=1", "@viEditor=7", "@vdBuchDatum=2026-03-01 00:00:00.000", "@viLieferantenantwort=2", "@vbBestandGebucht=1", "@vbKundeinformiert=0", "@vcRetourenKeys=11,12");
        }

        #endregion

        #region Basisregeln und Fehlerwege

        [Fact]
        public void KundenUmbuchen_ruft_die_Prozedur_und_uebersetzt_die_Fehlermeldung_der_Prozedur()
        {
            var parameter = new BuchungsparameterKundenUmbuchen { KeyKundVon = 10, KeyKundAn = 20 };
            // Expected texts come from the shared StaticsResourcen instance, which
            // AusfuehrerKundenUmbuchen is built without a database argument to match.
            WinWaResourcenManager resourcen = StaticsResourcen.Resourcen;

            Assert.False(new AusfuehrerKundenUmbuchen().Execute(_Sp, parameter).Buchungsfehler.HatFehler());
            // The reference text passed to the procedure is the Dublettenbereinigung resource.
            _EinAufruf("SWR_KundenUmbuchen", "@viMandant=1", "@viOldKeyKund=10", "@viNewKeyKund=20", "@viEditor=7", "@viReferenzText=" + resourcen["Dublettenbereinigung"]);

            // A procedure failing with the message "key;…" is reported as the resource text for
            // the part before the semicolon.
            SqlServerStandInFabrik.RegistriereProzedur("SWR_KundenUmbuchen", (v, p) => { throw new InvalidOperationException("KundeHatOffeneAuftraege;20"); });
            Assert.Equal(resourcen["KundeHatOffeneAuftraege"], new AusfuehrerKundenUmbuchen().Execute(_Sp, parameter).Buchungsfehler.Fehlermeldungen.Single().Fehlermeldung);

            // A message starting with -1 yields the general VorgangFehlgeschlagen text.
            SqlServerStandInFabrik.RegistriereProzedur("SWR_KundenUmbuchen", (v, p) => { throw new InvalidOperationException("-1;x"); });
            Assert.Equal(resourcen["VorgangFehlgeschlagen"], new AusfuehrerKundenUmbuchen().Execute(_Sp, parameter).Buchungsfehler.Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void Eine_fehlschlagende_Prozedur_ergibt_ihre_Meldung_als_Buchungsfehler()
        {
            // Handlers that throw make the procedure call fail.
            SqlServerStandInFabrik.RegistriereProzedur("Sp_Ruecknahme", (v, p) => { throw new InvalidOperationException("Bon gesperrt"); });
            SqlServerStandInFabrik.RegistriereProzedur("SWR_Warenbewegung_IPOS", (v, p) => { throw new InvalidOperationException("Filiale fehlt"); });

            BuchungsergebnisRuecknahme ruecknahme = new AusfuehrerRuecknahme(_Db).Execute(_Sp, new BuchungsparameterRuecknahme { KeyAgru = 1 });
            BuchungsergebnisVerteilung verteilung = new AusfuehrerVerteilung(_Db).Execute(_Sp, new BuchungsparameterVerteilung { PcName = "PC1" });

            // For these two executors the exception message is passed through untranslated as the
            // single error.
            Assert.Equal("Bon gesperrt", ruecknahme.Buchungsfehler.Fehlermeldungen.Single().Fehlermeldung);
            Assert.Equal("Filiale fehlt", verteilung.Buchungsfehler.Fehlermeldungen.Single().Fehlermeldung);
        }

        [Fact]
        public void Ohne_Parameterobjekt_oder_Serverparameter_wird_nicht_gebucht()
        {
            // A null parameter object or null server parameters throw ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new AusfuehrerVerkauf(_Db).Execute(_Sp, null));
            Assert.Throws<ArgumentNullException>(() => new AusfuehrerZugangAbgang(_Db).Execute(null, new BuchungsparameterZugangAbgang()));
            Assert.Throws<ArgumentNullException>(() => new AusfuehrerDispoAenderung(_Db).Execute(_Sp, null));
            Assert.Throws<ArgumentNullException>(() => new AusfuehrerFilialverschiebung(_Db).Execute(_Sp, null));

            // None of the four rejected calls reached a procedure, so the log stays empty.
            Assert.Empty(_Aufrufe());
        }

        #endregion
    }
}
