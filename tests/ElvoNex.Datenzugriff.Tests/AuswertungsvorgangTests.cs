/*
 * Exercise the evaluation processes built by AuswertungsvorgangFabrik in two ways: by running them
 * against the test database, and by inspecting the SQL fragments, parameters, column lists and
 * grouping levels they produce. Most database tests follow the same order. Buche writes the sample
 * bookings, LegeTabelleAn creates a result table for one or more processes, and FuelleAus inserts
 * the aggregated rows. The test then sums columns of that table per key. The helpers and the
 * shared table name come from AuswertungTestdaten through the static import, so the expected
 * numbers rest on the data that Buche writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;
using static ElvoNex.Datenzugriff.Tests.AuswertungTestdaten;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Zweige der Fabrik und der Auswertungsvorgänge: Spaltenlisten, Filter, Zeiträume und Gruppierungen.
    /// </summary>
    public class AuswertungsvorgangTests
    {
        /// <summary>
        /// Sums one result column per branch key of the shared result table and returns a
        /// dictionary from branch key to total. The column name is concatenated into the SQL, so it
        /// must be a column that LegeTabelleAn created for the process prefix, such as data_a_Menge
        /// for prefix a_. A branch without rows in the table is absent from the dictionary rather
        /// than mapped to 0.
        /// </summary>
        private static Dictionary<int, long> _MengeJeFiliale(string spalte)
        {
            return TestDatenbank.Lies("SELECT data_key_fili, SUM(" + spalte + ") AS menge FROM dbo.[" + Tabelle + "] GROUP BY data_key_fili")
                .ToDictionary(z => Convert.ToInt32(z["data_key_fili"]), z => Convert.ToInt64(z["menge"]));
        }

        /// <summary>
        /// The article-count process fills one row per season key. The mapper reads that table back
        /// through a single season grouping level, and the one resulting row must carry season 1
        /// with an article count of 2.
        /// </summary>
        [Fact]
        public void AnzahlArtikel_zaehlt_die_Artikel_mit_Bestand_je_Saison()
        {
            Buche();
            IAuswertungsvorgang vorgang = Vorgang(SpaltenlistenTyp.AnzahlArtikel, AuswertungsvorgangTyp.Anzahlartikel, "best_", BestandBisEnde);
            LegeTabelleAn("data_key_saison_agru int", vorgang);
            // The second argument aliases bkor_key_saison_agru to the result column because the
            // names differ here, whereas the branch tests pass bkor_key_fili unchanged.
            FuelleAus(vorgang, "data_key_saison_agru", "bkor_key_saison_agru AS data_key_saison_agru", "bkor_key_saison_agru");
            var ebenen = new List<Auswertungsgruppierungsebene>
            {
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.SaisonnummerUndTyp, SpaltennameFuerKennzeichen = "data_key_saison_agru", SpaltennameFuerBezeichnung = "data_key_saison_agru" }
            };

            // Single() on the mapper result also asserts that exactly one grouped row comes back.
            IList<HomeUmsatzAbbildung> daten = new HomeUmsatzMapper(ReduzierungsBerechnung.VkIstZuVkAkt, new AuswertungsdatenBerechner())
                .ErmittleAuswertungsdaten(TestDatenbank.Parameter, Select("data_key_saison_agru", "data_key_saison_agru", string.Empty, vorgang), MandantParameter(), ebenen, null);

            // The factory returns AuswertungsvorgangAnzahlArtikel for the AnzahlArtikel column
            // list and process type.
            Assert.IsType<AuswertungsvorgangAnzahlArtikel>(vorgang);
            Assert.Equal((1, 2), (Convert.ToInt32(daten.Single().Kennzeichen1), daten.Single().Bestand.AnzahlArtikel));
        }

        /// <summary>
        /// Two processes share one result table. One ORs the base period with the prior-year
        /// period, while the other has month frequency and so filters only by its month period.
        /// </summary>
        [Fact]
        public void Zeitraeume_werden_verodert_und_bei_Monatsfrequenz_nur_die_Monatszeitraeume_genommen()
        {
            Buche();
            IAuswertungsvorgang beide = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "a_", Zeitraum);
            beide.FuegeZeitraumHinzu(Vorjahr);
            IAuswertungsvorgang monat = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "m_", Zeitraum);
            monat.FuegeZeitraumHinzu(new TestZeitraum("2025-01-01", "2025-02-28", ZeitraumArt.Monatsfreqzeitraeum_Monat));
            monat.VorgangMonatsfrequenz = true;
            LegeTabelleAn("data_key_fili int", beide, monat);

            FuelleAus(beide, "data_key_fili", "bkor_key_fili", "bkor_key_fili");
            FuelleAus(monat, "data_key_fili", "bkor_key_fili", "bkor_key_fili");

            // Both periods together give branch 1 a quantity of 9 and branch 2 a quantity of 2,
            // while the month-only filter gives 4 and 0. The 0 entry shows that branch 2 still has
            // a row in the table.
            Assert.Equal(new Dictionary<int, long> { { 1, 9 }, { 2, 2 } }, _MengeJeFiliale("data_a_Menge"));
            Assert.Equal(new Dictionary<int, long> { { 1, 4 }, { 2, 0 } }, _MengeJeFiliale("data_m_Menge"));
            // Each of the two periods contributes one Von and one Bis parameter, which gives four
            // parameters.
            Assert.Equal(4, beide.LiesZeitraumParameter().Count);

            IAuswertungsvorgang mitHilfszeitraum = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "h_", Zeitraum);
            mitHilfszeitraum.FuegeZeitraumHinzu(new TestZeitraum("2025-01-01", "2025-12-31", ZeitraumArt.Hilf_Kalenderjahr));
            // A Hilf_Kalenderjahr period added next to the base period does not add a second
            // clause: the statement holds only the index-0 BETWEEN on bkor_budat.
            mitHilfszeitraum.SetzeZeitraumFilter();
            Assert.Equal("(bkor_budat BETWEEN @Von0 AND @Bis0)", mitHilfszeitraum.LiesZeitraumStatement());
            IAuswertungsvorgang ohneMonatszeitraum = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "o_", Zeitraum);
            ohneMonatszeitraum.VorgangMonatsfrequenz = true;
            ohneMonatszeitraum.SetzeZeitraumFilter();
            // With month frequency set but no month period added, no period qualifies and the
            // statement is empty.
            Assert.Equal(string.Empty, ohneMonatszeitraum.LiesZeitraumStatement());
        }

        /// <summary>
        /// In attr only articles 10 and 12 have gender value 1. So branch 2 gets no row at all, and
        /// branch 1 sums to 5.
        /// </summary>
        [Fact]
        public void Filter_auf_Geschlecht_wird_zur_Artikelauswahl_ueber_attr()
        {
            Buche();
            TestDatenbank.Fuehre("INSERT dbo.attr (attr_mandant, attr_key_agru, attr_geschlecht) VALUES (1, 10, 1), (1, 11, 2), (1, 12, 1)");
            IAuswertungsvorgang vorgang = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "v_", Zeitraum);
            LegeTabelleAn("data_key_fili int", vorgang);

            // The SelectIn operator is given a single value as a string.
            FuelleAus(vorgang, "data_key_fili", "bkor_key_fili", "bkor_key_fili",
                new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "attr_geschlecht", Operator = Operator.SelectIn, Wert = "1" } });

            Assert.Equal(new Dictionary<int, long> { { 1, 5 } }, _MengeJeFiliale("data_v_Menge"));
        }

        /// <summary>
        /// A filter on attr_farb_bez needs the attr join that FilterJoinsBkor provides for bkor.
        /// Articles 11 and 12 are red, which gives a quantity of 2 in each branch.
        /// </summary>
        [Fact]
        public void Filter_auf_verbundene_Tabellen_nutzt_die_Joins_zu_bkor()
        {
            Buche();
            TestDatenbank.Fuehre("INSERT dbo.attr (attr_mandant, attr_key_agru, attr_key_aaus, attr_farb_bez) VALUES (1, 10, 1, 'blau'), (1, 11, 1, 'rot'), (1, 12, 1, 'rot')");
            IAuswertungsvorgang vorgang = Vorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.Verkaufswerte, "v_", Zeitraum);
            LegeTabelleAn("data_key_fili int", vorgang);

            FuelleAus(vorgang, "data_key_fili", "bkor_key_fili", "bkor_key_fili",
                new List<Filterkriterium> { new Filterkriterium { Tabellenfeld = "attr_farb_bez", Operator = Operator.Gleich, Wert = "rot" } },
                new FilterJoinsBkor()["attr"]);

            Assert.Equal(new Dictionary<int, long> { { 1, 2 }, { 2, 2 } }, _MengeJeFiliale("data_v_Menge"));
        }

        [Fact]
        public void Joins_zu_abes_bringen_ihre_abhaengigen_Joins_mit()
        {
            // Runs plain SQL against abes rather than an evaluation process, to check the join
            // texts of FilterJoinsAbes on their own.
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_m_bestand) VALUES (1, 10, 1, 1, 7), (1, 11, 1, 1, 4), (1, 11, 1, 2, 3), (1, 12, 1, 2, 9)");
            TestDatenbank.Fuehre("INSERT dbo.attr (attr_mandant, attr_key_agru, attr_key_kond) VALUES (1, 10, 5), (1, 11, 6), (1, 12, 5)");
            TestDatenbank.Fuehre("INSERT dbo.kond (kond_mandant, kond_key_kond, kond_bez) VALUES (1, 5, 'Netto'), (1, 6, 'Skonto')");
            var joins = new FilterJoinsAbes();
            // The joins listed as dependencies of kond are concatenated first, in their listed
            // order, and the kond join comes last.
            string from = string.Concat(joins.AbhaengigeJoins["kond"].Select(t => joins.Joins[t])) + joins.Joins["kond"];

            var bestand = new List<(int, decimal)>();
            using (IDataReader leser = new AbfragenAusfuehrer().ErstelleReader(TestDatenbank.Parameter,
                       "SELECT abes_key_fili, SUM(abes_m_bestand) AS menge FROM dbo.abes" + from + " WHERE abes_mandant = @Mandant AND kond_bez = 'Netto' GROUP BY abes_key_fili ORDER BY abes_key_fili",
                       MandantParameter(), CommandType.Text))
            {
                while (leser.Read())
                {
                    bestand.Add((Convert.ToInt32(leser["abes_key_fili"]), Convert.ToDecimal(leser["menge"])));
                }
            }

            // Only articles 10 and 12 point to condition 5 with the description Netto. So branch 1
            // keeps 7 and branch 2 keeps 9, and the rows of article 11 (4 and 3) drop out.
            Assert.Equal(new[] { (1, 7m), (2, 9m) }, bestand);
        }

        [Fact]
        public void Bestandstage_der_Wareneingaenge_im_Zeitraum_rechnen_bis_zum_Zeitraumende()
        {
            Buche();
            IAuswertungsvorgang vorgang = Vorgang(SpaltenlistenTyp.InventoryInvestmentWeImZeitraum, AuswertungsvorgangTyp.Anzahlartikel, "II", new TestZeitraum("2026-01-01", "2026-01-31"));
            // PasseSpaltenlisteAn replaces the placeholder text in the column list with the given
            // SQL literal, here the end of the period passed to Vorgang.
            vorgang.PasseSpaltenlisteAn("<<lcZeitraumEnde>>", "'20260131'");
            LegeTabelleAn("data_key_agru int", vorgang);

            FuelleAus(vorgang, "data_key_agru", "bkor_key_agru", "bkor_key_agru");

            // There is one row per article key, in ascending order. The expected purchase values
            // follow from the bookings that Buche writes and from the period end set above.
            Assert.Equal(new[] { 4740m, 1560m, 500m },
                TestDatenbank.Lies("SELECT data_IIBT_EKWERT FROM dbo.[" + Tabelle + "] ORDER BY data_key_agru").Select(z => Convert.ToDecimal(z["data_IIBT_EKWERT"])));
        }

        [Fact]
        public void Fabrik_waehlt_Spalten_aus_und_weist_unbekannte_Vorgaenge_ab()
        {
            var fabrik = new AuswertungsvorgangFabrik();

            // The trailing list selects columns by name. Menge stays one column, while VkIst
            // brings both VkIstBrutto and VkIstNetto. The true argument turns on
            // VorzeichenUmdrehen, which shows in the first select expression as bkor_menge * -1.
            IAuswertungsvorgang auswahl = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.Verkaufswerte, AuswertungsvorgangTyp.VkBuchungenMonat, "v_", true, new List<string> { "Menge", "VkIst" });
            IAuswertungsvorgang bestand = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.BestandswerteMonat, AuswertungsvorgangTyp.BestandIstMonat, "b_");

            Assert.Equal(new[] { "Menge", "VkIstBrutto", "VkIstNetto" }, auswahl.Spaltenliste.Select(s => s.Name));
            Assert.Equal("SUM(bkor_menge * -1) AS Menge", auswahl.ErmittleSelectFuerInsert().Split(", ")[0]);
            Assert.Equal((true, false), (auswahl.VorzeichenUmdrehen, auswahl.HavingBeruecksichtigen));
            Assert.IsType<AuswertungsvorgangBestandMonat>(bestand);
            // The Komplett column list throws NotImplementedException, while the pairing of
            // Bestandswerte with Bestand is rejected with ArgumentOutOfRangeException.
            Assert.Throws<NotImplementedException>(() => fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.Komplett, AuswertungsvorgangTyp.Verkaufswerte, "k_"));
            Assert.Throws<ArgumentOutOfRangeException>(() => fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.Bestand, "k_"));
        }

        [Fact]
        public void Vorgaenge_entfernen_ihre_nicht_angezeigten_Gruppierungen_und_Saisonfilter()
        {
            var fabrik = new AuswertungsvorgangFabrik();
            // The same four levels go through every process type; only the second is marked
            // NichtFuerAnzeige.
            var ebenen = new List<Auswertungsgruppierungsebene>
            {
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Filiale },
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.Monat, NichtFuerAnzeige = true },
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.KalenderwocheUndSaisontyp },
                new Auswertungsgruppierungsebene { EbenenTyp = GruppierungsebeneTyp.BestandMonatEbene1_Typ }
            };
            // Wert holds the season key as an int here, unlike the string values used with the
            // database filters above.
            var saisonGleich = new Filterkriterium { Tabellenfeld = "bkor_key_saison_agru", Operator = Operator.Gleich, Wert = 1 };
            var saisonUngleich = new Filterkriterium { Tabellenfeld = "bkor_key_saison_agru", Operator = Operator.Ungleich, Wert = 2 };

            IAuswertungsvorgang standard = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.Bestandswerte, AuswertungsvorgangTyp.BestandswertJz, "s_");
            IAuswertungsvorgang bestandMonat = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.BestandswerteMonat, AuswertungsvorgangTyp.BestandswertJzMonat, "b_");
            IAuswertungsvorgang anzahl = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.AnzahlArtikel, AuswertungsvorgangTyp.Anzahlartikel, "a_");
            IAuswertungsvorgang jzkz = fabrik.ErstelleAuswertungsvorgang(SpaltenlistenTyp.VerkaufswerteAnteilJzkz, AuswertungsvorgangTyp.Verkaufswerte, "j_");

            // The stock process for the Jz values drops the calendar-week level but keeps Monat
            // despite its NichtFuerAnzeige flag.
            Assert.Equal(new[] { GruppierungsebeneTyp.Filiale, GruppierungsebeneTyp.Monat, GruppierungsebeneTyp.BestandMonatEbene1_Typ }, standard.EntferneGruppierungNichtFuerAnzeige(ebenen).Select(e => e.EbenenTyp));
            // The monthly stock process drops BestandMonatEbene1_Typ instead.
            Assert.Equal(new[] { GruppierungsebeneTyp.Filiale, GruppierungsebeneTyp.Monat, GruppierungsebeneTyp.KalenderwocheUndSaisontyp }, bestandMonat.EntferneGruppierungNichtFuerAnzeige(ebenen).Select(e => e.EbenenTyp));
            // The article-count process drops both Monat and the calendar-week level.
            Assert.Equal(new[] { GruppierungsebeneTyp.Filiale, GruppierungsebeneTyp.BestandMonatEbene1_Typ }, anzahl.EntferneGruppierungNichtFuerAnzeige(ebenen).Select(e => e.EbenenTyp));
            // For the Jzkz share column list the equality filter on the season key is removed and
            // the inequality filter is kept.
            Assert.Equal(new[] { saisonUngleich }, jzkz.PasseFilterkriterienAn(new List<Filterkriterium> { saisonGleich, saisonUngleich }));
        }
    }
}
