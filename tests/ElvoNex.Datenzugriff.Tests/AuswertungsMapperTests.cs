/*
 * Tests the evaluation mappers against a test database. Each test books the shared test data and
 * describes one or more evaluation processes, each with a column prefix and a period. It then
 * creates the data table, fills it once per process grouped by the chosen key columns, builds a
 * select over that table and lets a mapper turn the rows into typed results. Buche, Vorgang,
 * LegeTabelleAn, FuelleAus, Select and MandantParameter come from the static import of
 * AuswertungTestdaten, and every test calls them in that order. Expected values are compared as
 * tuples, so one assertion checks several figures of a row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;
using Xunit;
using static ElvoNex.Datenzugriff.Tests.AuswertungTestdaten;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Auswertungsmapper lesen die Summen, die die Vorgänge der Fabrik aus den gebuchten Zeilen bilden.
    /// </summary>
    public class AuswertungsMapperTests
    {
        /// <summary>
        /// Extracts the month from bkor_budat. SQL Server style 104 renders a date as dd.mm.yyyy,
        /// so the two characters from position 4 hold the month: 15.02.2026 gives "02" and then 2.
        /// It serves both as the grouping expression and as the source for data_monat.
        /// </summary>
        private const string _Monat = "CONVERT(INT, SUBSTRING(CONVERT(CHAR(10), bkor_budat, 104), 4, 2))";
        private const string _FiliJoin = "JOIN dbo.fili ON fili_mandant = @Mandant AND fili_key_fili = data_key_fili";

        /// <summary>
        /// A single grouping level by branch, with the key taken from data_key_fili and the label
        /// from fili_kurz; the first test reads these back as Kennzeichen1 and Bezeichnung1.
        /// </summary>
        private static readonly List<Auswertungsgruppierungsebene> _NachFiliale = new List<Auswertungsgruppierungsebene>
        {
            new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Filiale, SpaltennameFuerKennzeichen = "data_key_fili", SpaltennameFuerBezeichnung = "fili_kurz" }
        };

        /// <summary>
        /// Books the data and sets up a sales process over Zeitraum and a stock process up to
        /// BestandBisEnde, using the caller's column prefixes. It then creates a table keyed by
        /// data_key_fili and fills it for each process grouped by bkor_key_fili. The same processes
        /// are passed on to Select, so the select covers exactly the processes the table was filled
        /// for.
        /// </summary>
        private static IAuswertungsvorgang[] _VerkaufUndBestandJeFiliale(string verkauf, string bestand)
        {
            Buche();
            var vorgaenge = new[]
            {
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, verkauf, Zeitraum),
                Vorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.BestandswertJz, bestand, BestandBisEnde)
            };
            LegeTabelleAn("data_key_fili int", vorgaenge);
            foreach (IAuswertungsvorgang vorgang in vorgaenge)
            {
                FuelleAus(vorgang, "data_key_fili", "bkor_key_fili", "bkor_key_fili");
            }
            return vorgaenge;
        }

        [Fact]
        public void HomeUmsatz_summiert_Verkauf_mit_umgedrehtem_Vorzeichen_und_Bestand_je_Filiale()
        {
            IAuswertungsvorgang[] vorgaenge = _VerkaufUndBestandJeFiliale("verk_", "best_");
            var mapper = new HomeUmsatzMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner());

            // The select groups by branch key and short name and joins the branch table; the
            // grouping levels are _NachFiliale.
            IList<HomeUmsatzAbbildung> daten = mapper.ErmittleAuswertungsdaten(TestDatenbank.Parameter,
                Select("data_key_fili, fili_kurz", "data_key_fili, fili_kurz", _FiliJoin, vorgaenge), MandantParameter(), _NachFiliale, null);

            // One row per branch, Nord with key 1 first, then Süd.
            Assert.Equal(2, daten.Count);
            HomeUmsatzAbbildung nord = daten[0];
            Assert.Equal((1, "Nord"), (Convert.ToInt32(nord.Kennzeichen1), nord.Bezeichnung1));
            // Worked check for Nord: the gross 190.4 equals 160 × 1.19.
            Assert.Equal((5, 80m, 100m, 160m, 190.4m), (nord.Umsatz.Menge, nord.Umsatz.EkNetto, nord.Umsatz.EkBrutto, nord.Umsatz.VkIstNetto, nord.Umsatz.VkIstBrutto));
            // Rohertrag 80 = VkIstNetto 160 − EkNetto 80, and Spanne 50 = 80 / 160 × 100.
            Assert.Equal((80m, 50m), (nord.Umsatz.Rohertrag, nord.Umsatz.Spanne));
            Assert.Equal((3, 17.85m, 17.85m), (nord.Umsatz.ReduMenge, nord.Umsatz.ReduWertBrutto, nord.Umsatz.ReduWert));
            // Stock follows the same rule: 350 − 140 = 210, and 210 / 350 gives 60 %.
            Assert.Equal((7, 140m, 350m, 210m, 60m), (nord.Bestand.Menge, nord.Bestand.EkNetto, nord.Bestand.VkAuswertNetto, nord.Bestand.Rohertrag, nord.Bestand.Spanne));
            HomeUmsatzAbbildung sued = daten[1];
            // Süd checks the same arithmetic with other numbers: 60 − 24 = 36, and 36 / 60 gives
            // 60 %.
            Assert.Equal(("Süd", 2, 24m, 60m, 36m, 60m, 3), (sued.Bezeichnung1, sued.Umsatz.Menge, sued.Umsatz.EkNetto, sued.Umsatz.VkIstNetto, sued.Umsatz.Rohertrag, sued.Umsatz.Spanne, sued.Bestand.Menge));
        }

        [Fact]
        public void KerKompakt_liefert_Ist_Vergleich_und_Differenz_und_filtert_nach_Onlineretourenquote()
        {
            Buche();
            var vorgaenge = new[]
            {
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "verk_", Zeitraum),
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "verk_vz1_", Vorjahr),
                Vorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.BestandswertJz, "best_", BestandBisEnde),
                Vorgang(SpaltenlistenTyp.OnlineRetourenquote, AuswertungsvorgangTyp.RetourenquoteOnlineMonat, "vkonline_", Zeitraum)
            };
            LegeTabelleAn("data_key_fili int", vorgaenge);
            foreach (IAuswertungsvorgang vorgang in vorgaenge)
            {
                FuelleAus(vorgang, "data_key_fili", "bkor_key_fili", "bkor_key_fili");
            }
            // With HatVergleichsZeitraum1 set, the expected output has a comparison row and a
            // difference row next to each Ist row; the comparison data come from the verk_vz1_
            // process over Vorjahr.
            var optionen = new AuswertungsOptionen { HatVergleichsZeitraum1 = true, WirdDerEkNettoBenutzt = true };
            var mapper = new KerKompaktMapper(ReduzierungsBerechnung.VkIstZuVkSoll, new AuswertungsdatenBerechner(), optionen);
            string select = Select("data_key_fili, fili_kurz", "data_key_fili, fili_kurz", _FiliJoin, vorgaenge);

            // An empty filter list is set before reading, so every branch is returned.
            mapper.SetzeFilter(new List<Filterkriterium>());
            IList<KerKompaktAbbildung> alle = mapper.ErmittleAuswertungsdaten(TestDatenbank.Parameter, select, MandantParameter(), _NachFiliale, null);

            // Rows come per branch in the order Ist, Vergleich1, Differenz1.
            Assert.Equal(new[] { KerAbbildungsTypEnum.Ist, KerAbbildungsTypEnum.Vergleich1, KerAbbildungsTypEnum.Differenz1, KerAbbildungsTypEnum.Ist, KerAbbildungsTypEnum.Vergleich1, KerAbbildungsTypEnum.Differenz1 },
                alle.Select(a => a.AbbildungsTyp));
            // Difference rows are Ist minus comparison: Nord 5 − 4 = 1, Süd 2 − 0 = 2.
            Assert.Equal(new[] { 5, 4, 1, 2, 0, 2 }, alle.Select(a => a.Umsatz.Menge));
            Assert.Equal(("Nord", 7, 2.92m, 5, 0), (alle[0].Bezeichnung1, alle[0].Bestand.Menge, alle[0].WareneinsatzKalkulation, alle[0].OnlineVerkaufsMenge, alle[0].OnlineRetourenMenge));
            // alle[3] is Süd's Ist row with 3 online sales and 1 online return; alle[5] is Süd's
            // difference row, whose Rohertrag 36 matches Süd's Ist figure from the first test.
            Assert.Equal((3, 1, 36m), (alle[3].OnlineVerkaufsMenge, alle[3].OnlineRetourenMenge, alle[5].Umsatz.Rohertrag));

            // A second mapper is built through the constructor that also takes an
            // AbfragenAusfuehrer; it reads the same select, this time with a filter on
            // OnlineRetourenquote.
            var gefiltert = new KerKompaktMapper(ReduzierungsBerechnung.VkIstZuVkSoll, new AbfragenAusfuehrer(), new AuswertungsdatenBerechner(), optionen);
            gefiltert.SetzeFilter(new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "OnlineRetourenquote", Operator = Operator.GroesserGleich, Wert = 20 } });
            IList<KerKompaktAbbildung> sued = gefiltert.ErmittleAuswertungsdaten(TestDatenbank.Parameter, select, MandantParameter(), _NachFiliale, null);

            // Nord has no online returns against 5 sales, while Süd has 1 against 3. So only Süd
            // passes the threshold of 20, and all three of its rows are kept.
            Assert.Equal(new[] { "Süd", "Süd", "Süd" }, sued.Select(a => a.Bezeichnung1));
        }

        [Fact]
        public void Uab_liest_Umsatz_aktuell_und_Vorjahr_je_Filiale_und_Monat()
        {
            Buche();
            // Both processes use VkBuchungenMonat; the second runs over Vorjahr as the comparison.
            var vorgaenge = new[]
            {
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.VkBuchungenMonat, "verk_A_", Zeitraum),
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.VkBuchungenMonat, "verk_A_V_", Vorjahr)
            };
            LegeTabelleAn("data_key_fili int, data_monat int", vorgaenge);
            foreach (IAuswertungsvorgang vorgang in vorgaenge)
            {
                // The table is grouped by branch key and the _Monat expression, so each row is one
                // branch in one month.
                FuelleAus(vorgang, "data_key_fili, data_monat", "bkor_key_fili, " + _Monat, "bkor_key_fili, " + _Monat);
            }
            // The branch level names only its label column, and the month level only its result
            // column data_monat.
            var ebenen = new List<Auswertungsgruppierungsebene>
            {
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Filiale, SpaltennameFuerBezeichnung = "fili_kurz" },
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Monat, SpaltennameImErgebnis = "data_monat" }
            };
            var mapper = new UabMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner(), 0);

            // The first column list is fili_kurz and data_monat; the second also carries
            // data_key_fili, which the _FiliJoin condition refers to.
            IList<UabAbbildung> daten = mapper.ErmittleAuswertungsdaten(TestDatenbank.Parameter,
                Select("fili_kurz, data_monat", "data_key_fili, fili_kurz, data_monat", _FiliJoin, vorgaenge), MandantParameter(), ebenen, null);

            // Rows are ordered by branch, then month; Nord's February and Süd's February have no
            // previous-year sales, and Süd has no January row.
            Assert.Equal(new[] { ("Nord", 1, 3, 4), ("Nord", 2, 2, 0), ("Süd", 2, 3, 0) },
                daten.Select(d => ((string)d.Filiale, Convert.ToInt32(d.Monat), d.UmsatzAktuell.Menge, d.UmsatzVergleich.Menge)));
            Assert.Equal((120m, 160m, 0m), (daten[0].UmsatzAktuell.VkIstNetto, daten[0].UmsatzVergleich.VkIstNetto, daten[0].FurniturenAktuell.VkIstNetto));
            // Jahr stays null because neither grouping level is a year.
            Assert.Null(daten[0].Jahr);
        }

        [Fact]
        public void BLKurz_berechnet_Kennzahlen_je_Artikel_und_behaelt_nur_die_Artikel_im_AQ_Bereich()
        {
            Buche();
            var vorgaenge = new[]
            {
                Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "BLK_U_", Zeitraum),
                Vorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.BestandswertJz, "BLK_B_", BestandBisEnde)
            };
            LegeTabelleAn("data_key_agru int", vorgaenge);
            foreach (IAuswertungsvorgang vorgang in vorgaenge)
            {
                FuelleAus(vorgang, "data_key_agru", "bkor_key_agru", "bkor_key_agru");
            }
            // Each key maps to a list definition, and the same keys 1 to 5 are passed again as the
            // column selection in the read below.
            var definitionen = new BLDefinitionen
            {
                { 1, new ListenDefinition { Tabelle = "B:AQ", DatenTyp = "decimal" } },
                { 2, new ListenDefinition { Tabelle = "P:DB", DatenTyp = "decimal" } },
                { 3, new ListenDefinition { Tabelle = "B:KALKIST", DatenTyp = "decimal" } },
                { 4, new ListenDefinition { Tabelle = "B:ROH%", DatenTyp = "decimal" } },
                { 5, new ListenDefinition { Tabelle = "agru", Feldname = "data_key_agru", DatenTyp = "int" } }
            };
            // Artikelformat ####-#### turns the constant article number 12345678 into 1234-5678.
            var optionen = new AuswertungsOptionen { WirdDerEkNettoBenutzt = true, Artikelformat = "####-####" };
            var mapper = new BLKurzMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner(), (IAuswertungsOptionen)optionen);
            mapper.SetzeArtikelListenDefinition(definitionen);
            // Only articles with an AQ of at least 35 are kept. Articles 11 and 12 pass with 40
            // and 100; article 10, which has booked data, is dropped.
            mapper.SetzeFilter(new List<Filterkriterium>
            {
                new Filterkriterium { Tabellenfeld = "AQ", Operator = Operator.GroesserGleich, Wert = 35 }
            });

            // No join is needed, so string.Empty is passed. The grouping levels are null, and the
            // list 1 to 5 selects the defined columns.
            IList<BLKurzPosition> positionen = mapper.ErmittleAuswertungsdaten(TestDatenbank.Parameter,
                Select("data_key_agru, '12345678' AS agru_anr", "data_key_agru", string.Empty, vorgaenge), MandantParameter(), null, new List<int> { 1, 2, 3, 4, 5 });

            Assert.Equal(new[] { 11, 12 }, positionen.Select(p => p.agru_key_agru));
            BLKurzPosition artikel11 = positionen[0];
            Assert.Equal(("1234-5678", 2, 3, 24m, 71.4m), (artikel11.agru_anr, artikel11.UmsatzMenge, artikel11.BestandMenge, artikel11.Umsatz.EkNetto, artikel11.UmsatzVk));
            // The expected figures agree with each other: 71.4 is 60 × 1.19, IstKalkulation 71.4 /
            // 24 ≈ 2.98, and RohertragProzent (60 − 24) / 71.4 × 100 ≈ 50.42.
            Assert.Equal((40m, 0m, 2.98m, 50.42m), (artikel11.Piktogrammdaten.Aq, artikel11.Piktogrammdaten.Db, artikel11.Piktogrammdaten.IstKalkulation, Math.Round(artikel11.Piktogrammdaten.RohertragProzent, 2)));
            // Numeric columns are also reachable through NumWerte, and the indexer on the next
            // line returns the same value as text.
            Assert.Equal((2, 3, 11), (artikel11.Piktogrammdaten.Umsatz, artikel11.Piktogrammdaten.Bestand, (int)artikel11.NumWerte["data_key_agru"]));
            Assert.Equal("11", artikel11["data_key_agru"]);
            BLKurzPosition artikel12 = positionen[1];
            // Article 12 has sales but no stock.
            Assert.Equal((100m, 20m, 2.38m, 0), (artikel12.Piktogrammdaten.Aq, artikel12.Piktogrammdaten.Db, artikel12.Piktogrammdaten.IstKalkulation, artikel12.BestandMenge));
        }

        [Fact]
        public void BLSortiment_BLBestand_und_BLUebersicht_lesen_Mengen_je_Artikel_Filiale_und_Monat()
        {
            Buche();
            var bestand = Vorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.BestandswertJz, "BLK_B_", BestandBisEnde);
            var verkauf = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "BLK_U_", Zeitraum);
            // One table holds both processes, keyed by data_key_agru, data_key_aaus and
            // data_key_fili.
            LegeTabelleAn("data_key_agru int, data_key_aaus int, data_key_fili int", bestand, verkauf);
            FuelleAus(bestand, "data_key_agru, data_key_aaus, data_key_fili", "bkor_key_agru, bkor_key_aaus, bkor_key_fili", "bkor_key_agru, bkor_key_aaus, bkor_key_fili");
            FuelleAus(verkauf, "data_key_agru, data_key_aaus, data_key_fili", "bkor_key_agru, bkor_key_aaus, bkor_key_fili", "bkor_key_agru, bkor_key_aaus, bkor_key_fili");
            string gruppen = "data_key_agru, data_key_aaus, data_key_fili, fili_fili";
            var optionen = new AuswertungsOptionen();

            IList<BLSortiment> sortiment = new BLSortimentMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner(), optionen)
                .ErmittleAuswertungsdaten(TestDatenbank.Parameter, Select(gruppen, gruppen, _FiliJoin, bestand, verkauf), MandantParameter());
            // BLBestandMapper reads a select built over the stock process only.
            IList<BLBestand> bestaende = new BLBestandMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner(), optionen)
                .ErmittleAuswertungsdaten(TestDatenbank.Parameter, Select(gruppen, gruppen, _FiliJoin, bestand) + "", MandantParameter());

            // fili_fili comes from the branch join: 101 for branch 1, 102 for branch 2.
            Assert.Equal(new[] { (10, 1, 101m, 7, 3), (11, 2, 102m, 3, 2), (12, 1, 101m, 0, 2) },
                sortiment.Select(s => (s.data_key_agru, s.data_key_fili, s.fili_fili, s.Bestand, s.Umsatz)));
            // data_key_aaus is read as byte.
            Assert.Equal(new[] { (10, (byte)1, 1, 7), (11, (byte)1, 2, 3), (12, (byte)1, 1, 0) },
                bestaende.Select(b => (b.data_key_agru, b.data_key_aaus, b.data_key_fili, b.Bestand)));

            // The table named by Tabelle is dropped before LegeTabelleAn is called again with a
            // different column list that has year and month.
            TestDatenbank.Fuehre("DROP TABLE dbo.[" + Tabelle + "]");
            var umsatz = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "BLK_U_", Zeitraum);
            var eingang = Vorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.Wareneingaenge, "BLK_W_", Zeitraum);
            LegeTabelleAn("data_key_agru int, data_jahr int, data_monat int", umsatz, eingang);
            const string monate = "bkor_key_agru, DATEPART(YEAR, bkor_budat), " + _Monat;
            FuelleAus(umsatz, "data_key_agru, data_jahr, data_monat", monate, monate);
            // Goods receipts are filled only from bookings whose bkor_buchart equals 1.
            FuelleAus(eingang, "data_key_agru, data_jahr, data_monat", monate, monate,
                new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "bkor_buchart", Operator = Operator.Gleich, Wert = 1 } });

            IList<BLUebersicht> uebersicht = new BLUebersichtMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner())
                .ErmittleAuswertungsdaten(TestDatenbank.Parameter, Select("data_key_agru, data_jahr, data_monat", "data_key_agru, data_jahr, data_monat", string.Empty, umsatz, eingang), MandantParameter());

            // Each article appears once per year and month; Vk or We is 0 where only the other
            // process had bookings.
            Assert.Equal(new[] { (10, 2026, 1, 3, 10), (11, 2026, 1, 0, 5), (11, 2026, 2, 2, 0), (12, 2026, 1, 0, 2), (12, 2026, 2, 2, 0) },
                uebersicht.Select(u => (u.KeyAgru, u.Jahr, u.Monat, u.Vk, u.We)));
        }
    }
}
