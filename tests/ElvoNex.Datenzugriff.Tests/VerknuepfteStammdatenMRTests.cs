/*
 * Tests mappers whose reads add labels from other tables to their own rows, each test starting on
 * a fresh database from TestDatenbank.Neue. A test seeds the referenced tables with raw INSERTs
 * through TestDatenbank.Fuehre, saves rows through the mapper with Status Neu or Geaendert, and
 * reads them back plain, joined, filtered or searched. It then changes or deletes them and checks
 * the result. All calls share TestDatenbank.Parameter, whose Mandant 1 and Editor 7 appear in
 * several expected values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Mapper, die ihre Zeilen mit Bezeichnungen aus anderen Tabellen lesen: Mans, Pers, Mebe, Mapl, NosEigenschaft.
    /// </summary>
    public class VerknuepfteStammdatenMRTests
    {
        private static readonly ServerParameter _P = TestDatenbank.Parameter;

        [Fact]
        public void Mans_speichern_mit_Bezeichnungen_lesen_und_GWV_Werte_setzen()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT INTO dbo.vere (vere_verein, vere_bez) VALUES ('V1', 'Einkaufsverband')");
            TestDatenbank.Fuehre("INSERT INTO dbo.spra (spra_mandant, spra_spr, spra_bez) VALUES (1, 'D', 'Deutsch')");
            TestDatenbank.Fuehre("INSERT INTO dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'DE', 'Deutschland')");
            TestDatenbank.Fuehre("INSERT INTO dbo.waer (waer_waer, waer_bez) VALUES ('EUR', 'Euro'), ('CHF', 'Franken')");
            TestDatenbank.Fuehre("INSERT INTO dbo.mand (mand_mandant, mand_kurz) VALUES (1, 'Haupt')");
            var mapper = new MansMapper();

            // mans_editor and mans_editdat are left unset here; the next two assertions expect
            // editor 7 from the parameter and a timestamp from the last five minutes.
            mapper.Speichere(_P, new Mans { mans_mandant = 1, mans_verein = "V1", mans_spr = "D", mans_land = "DE", mans_hauswaer = "EUR", mans_waer2 = "CHF", mans_aufs = 2.5m, mans_ust_ident = "DE123", mans_panel_datum_ab = new DateTime(2026, 1, 1), mans_brief_banknr = 4, mans_gwv_betrag = 100m, Status = ElementStatus.Neu });
            Mans gelesen = mapper.HoleAlle(_P).Single();
            // The casts give the expected tuple the same nullable element types as the properties,
            // so Assert.Equal compares like with like.
            Assert.Equal(((decimal?)2.5m, "DE123", (DateTime?)new DateTime(2026, 1, 1), (int?)4, (short?)null, (short)7), (gelesen.mans_aufs, gelesen.mans_ust_ident, gelesen.mans_panel_datum_ab, gelesen.mans_brief_banknr, gelesen.mans_brief_ansart, gelesen.mans_editor));
            Assert.True(gelesen.mans_editdat > DateTime.Now.AddMinutes(-5));

            // Both mans_hauswaer and mans_waer2 point into waer, so one read yields two separate
            // labels, Euro for EUR and Franken for CHF.
            Mans mitBezeichnung = mapper.HoleStandardwerteMitBezeichnung(_P);
            Assert.Equal(("Einkaufsverband", "Deutsch", "Deutschland", "Euro", "Franken", "Haupt"), (mitBezeichnung.vere_bez, mitBezeichnung.spra_bez, mitBezeichnung.land_bez, mitBezeichnung.waer_bez_hauswaer, mitBezeichnung.waer_bez_waer2, mitBezeichnung.mand_kurz));
            // Mandant 2 has no mans row, yet the call still returns an object, with mans_mandant
            // 0.
            Assert.Equal(0, mapper.HoleStandardwerteMitBezeichnung(new ServerParameter { Mandant = 2 }).mans_mandant);

            // Only the GWV columns are written into the existing row; the next assertion checks
            // that mans_aufs keeps its 2.5.
            mapper.SpeichereGwvMandantenstammdaten(_P, new GwvMandantendaten { GwvBetrag = 250m, GwvRabattProzent = 3m, GwvRabattReduziertProzent = 1.5m, GwvRedgru = "R1" });
            Mans gwv = mapper.HoleAlle(_P).Single();
            Assert.Equal((250m, 3m, 1.5m, "R1", 2.5m), (gwv.mans_gwv_betrag, gwv.mans_gwv_rabatt_prozent, gwv.mans_gwv_rabatt_reduziert_prozent, gwv.mans_gwv_redgru, gwv.mans_aufs.Value));

            // Saving with Status Geaendert updates in place: one row remains in the short list,
            // and the GWV amount 250 from the step before is kept.
            gwv.mans_memo = "Notiz";
            gwv.Status = ElementStatus.Geaendert;
            mapper.Speichere(_P, gwv);
            Assert.Single(mapper.HoleKurzliste(_P));
            Assert.Equal(("Notiz", 250m), (mapper.HoleAlle(_P).Single().mans_memo, mapper.HoleAlle(_P).Single().mans_gwv_betrag));

            mapper.Loesche(_P, gwv);
            Assert.Empty(mapper.HoleAlle(_P));
        }

        [Fact]
        public void Pers_mit_Bezeichnungen_filtern_suchen_und_hoechste_Personalnummer()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT INTO dbo.spra (spra_mandant, spra_spr, spra_bez) VALUES (1, 'D', 'Deutsch')");
            TestDatenbank.Fuehre("INSERT INTO dbo.benu (benu_userid, benu_login) VALUES (21, 'anna')");
            TestDatenbank.Fuehre("INSERT INTO dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 5, 12, 'Kiel')");
            new PraeMapper().Speichere(_P, new Prae { prae_mandant = 1, prae_praemie = "P1", prae_bez = "Sommer", prae_ab = new DateTime(2026, 6, 1), Status = ElementStatus.Neu });
            var mapper = new PersMapper();

            // With no pers rows the maximum is 0 rather than an error or null.
            Assert.Equal(0m, mapper.ErmittleMaxPersonalnummer(_P));
            // Anna references the seeded spra D, benu 21, fili key 5 and prae P1; Bert, below,
            // references none of them.
            mapper.Speichere(_P, new Pers { pers_mandant = 1, pers_key_pers = 1, pers_pers = 123, pers_kurz = "Anna", pers_spr = "D", pers_userid = 21, pers_key_fili = 5, pers_praemie = "P1", pers_kassierer = true, pers_gehalt = 2500.5m, pers_editor = 7, pers_editdat = new DateTime(2026, 2, 1), pers_anlagedatum = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            mapper.Speichere(_P, new Pers { pers_mandant = 1, pers_key_pers = 2, pers_pers = 77, pers_kurz = "Bert", pers_editdat = new DateTime(2026, 2, 1), pers_anlagedatum = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            Assert.Equal(123m, mapper.ErmittleMaxPersonalnummer(_P));

            Pers anna = mapper.HoleAlleMitBezeichnungFuerFilter(_P, TestDatenbank.Filter("pers_kurz", "An%", Operator.Like)).Single();
            // fili_fili 12 and fili_kurz Kiel come from the fili row whose fili_key_fili 5 matches
            // pers_key_fili.
            Assert.Equal(("Deutsch", "Sommer", (DateTime?)new DateTime(2026, 6, 1), "anna", (decimal?)12m, "Kiel"), (anna.spra_bez, anna.prae_bez, anna.prae_ab, anna.benu_login, anna.fili_fili, anna.fili_kurz));
            Assert.Equal(((bool?)true, (decimal?)2500.5m, (short?)21, (bool?)null), (anna.pers_kassierer, anna.pers_gehalt, anna.pers_userid, anna.pers_admin_absta));
            Pers bert = mapper.HoleAlleMitBezeichnungFuerFilter(_P, TestDatenbank.Filter("pers_key_pers", 2)).Single();
            // Bert is still returned although he has no fili or benu match, and the labels from
            // those tables stay null.
            Assert.Equal(((string)null, (string)null), (bert.fili_kurz, bert.benu_login));

            // 12* finds only Anna, whose personnel number is 123 while Bert's is 77; Be* finds
            // Bert by his short name.
            Assert.Equal(new[] { "Anna" }, mapper.HoleSuchergebnis(_P, "12*", 10).Select(p => p.pers_kurz));
            Assert.Equal(new[] { "Bert" }, mapper.HoleSuchergebnis(_P, "Be*", 10).Select(p => p.pers_kurz));

            bert.pers_austr_datum = new DateTime(2026, 12, 31);
            bert.Status = ElementStatus.Geaendert;
            mapper.Speichere(_P, bert);
            mapper.Loesche(_P, anna);
            Pers rest = mapper.HoleAlle(_P).Single();
            Assert.Equal(("Bert", (DateTime?)new DateTime(2026, 12, 31)), (rest.pers_kurz, rest.pers_austr_datum));
            // After Anna is deleted the maximum drops from 123 to 77, so it is taken from the rows
            // present at call time.
            Assert.Equal(77m, mapper.ErmittleMaxPersonalnummer(_P));
        }

        [Fact]
        public void Mebe_Eigenschaften_je_Rolle_lesen_speichern_loeschen()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT INTO dbo.aeik (aeik_mandant, aeik_key_aeik, aeik_bezeichnung) VALUES (1, 1, 'Preis'), (1, 2, 'Farbe')");
            var mapper = new MebeMapper();
            // The second row leaves mebe_editor unset, which the role 3 check below relies on.
            mapper.Speichere(_P, new Mebe { mebe_mandant = 1, mebe_key_aeik = 1, mebe_key_bero = 3, mebe_editor = 7, mebe_editdat = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });
            mapper.Speichere(_P, new Mebe { mebe_mandant = 1, mebe_key_aeik = 2, mebe_key_bero = 4, mebe_editdat = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });

            // HoleAlle returns one entry per aeik label, and both report mebe_key_bero 0.
            Assert.Equal(new[] { ("Preis", 1, 0), ("Farbe", 2, 0) }, mapper.HoleAlle(_P).OrderBy(m => m.mebe_key_aeik).Select(m => (m.AeikBezeichnung, m.mebe_key_aeik, m.mebe_key_bero)));
            List<Mebe> rolle3 = mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("mebe_key_bero", 3)).OrderBy(m => m.mebe_key_aeik).ToList();
            // The role filter still yields both aeik entries: Preis carries role 3 and editor 7,
            // and Farbe, which has no row for role 3, reports 0 for both.
            Assert.Equal(new[] { (3, (short)7), (0, (short)0) }, rolle3.Select(m => (m.mebe_key_bero, m.mebe_editor)));
            Assert.Equal(4, mapper.HoleDistinct(_P, TestDatenbank.Filter("mebe_key_bero", 4)).Single(m => m.mebe_key_aeik == 2).mebe_key_bero);

            // An empty filter list is passed; the check below expects that no entry for role 3
            // keeps its role afterwards.
            mapper.LoescheFuerFilter(_P, new List<Filterkriterium>());
            Assert.All(mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("mebe_key_bero", 3)), m => Assert.Equal(0, m.mebe_key_bero));
        }

        [Fact]
        public void Mapl_Marktplaetze_aktiv_und_nicht_aktiv_je_Artikel()
        {
            TestDatenbank.Neue();
            var mapper = new MaplMapper();
            mapper.Speichere(_P, new Mapl { mapl_mandant = 1, mapl_key_mapl = 1, mapl_bezeichnung = "Markt A", mapl_default_aktiv = true, Status = ElementStatus.Neu });
            mapper.Speichere(_P, new Mapl { mapl_mandant = 1, mapl_key_mapl = 2, mapl_bezeichnung = "Markt B", Status = ElementStatus.Neu });
            // A blank name is not saved; the mapper records the failure in
            // AktuelleFehlermeldungen, and the test goes on, later finding only markets 1 and 2.
            mapper.Speichere(_P, new Mapl { mapl_mandant = 1, mapl_key_mapl = 3, mapl_bezeichnung = " ", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            // ampl links article 100 to market 1 and articles 200 and 300 to market 2, all with
            // variant 1.
            TestDatenbank.Fuehre("INSERT INTO dbo.ampl (ampl_mandant, ampl_key_agru, ampl_key_aaus, ampl_key_mapl) VALUES (1, 100, 1, 1), (1, 200, 1, 2), (1, 300, 1, 2)");
            TestDatenbank.Fuehre("INSERT INTO dbo.aeik (aeik_mandant, aeik_key_aeik, aeik_bezeichnung) VALUES (1, 9, 'Marktplatz')");
            TestDatenbank.Fuehre("INSERT INTO dbo.aein (aein_mandant, aein_key_aeik, aein_key_aein, aein_kontext) VALUES (1, 9, 'mapl_0001', 'Artikel'), (1, 9, 'mapl_0002', 'Artikel'), (1, 9, 'mapl_0002', 'Kunde')");

            // For article 100, variant 1, market 1 is listed as active because of its ampl link,
            // while market 2 appears as not active; mapl_default_aktiv shows the stored flag.
            Assert.Equal(new[] { (1, true, true), (2, false, false) }, mapper.HoleAlleMaplAktivUndNichtAktiv(_P, 100, 1).OrderBy(m => m.mapl_key_mapl).Select(m => (m.mapl_key_mapl, m.mapl_aktiv, m.mapl_default_aktiv)));
            // Filtering on ampl_key_mapl 2 returns one entry per linked article, 200 and 300.
            Assert.Equal(new[] { (2, 200), (2, 300) }, mapper.HoleAlleAktiveMaplsFuerFilter(_P, TestDatenbank.Filter("ampl_key_mapl", 2)).Select(m => (m.mapl_key_mapl, m.ampl_key_agru)));
            // For articles 100 and 300 each yields one active market, 1 and 2 in turn; Artikel and
            // Marktplatz are the aein context and aeik label seeded above.
            Assert.Equal(new[] { (1, 100, true), (2, 300, true) }, mapper.HoleAktiveMarktplaetzeFuerDieArtikel(_P, "Artikel", "Marktplatz", new List<int> { 100, 300 }).Select(m => (m.mapl_key_mapl, m.ampl_key_agru, m.mapl_aktiv)));

            Mapl b = mapper.HoleAlle(_P).Single(m => m.mapl_key_mapl == 2);
            b.mapl_default_aktiv = true;
            // b is saved straight from HoleAlle without setting Status, and the final assertion
            // expects the changed default flag to be stored.
            mapper.Speichere(_P, b);
            mapper.Loesche(_P, mapper.HoleAlle(_P).Single(m => m.mapl_key_mapl == 1));
            Mapl rest = mapper.HoleAlle(_P).Single();
            Assert.Equal((2, true), (rest.mapl_key_mapl, rest.mapl_default_aktiv));
        }

        [Fact]
        public void NosEigenschaft_Artikel_der_NOS_Liste_mit_Bestand_und_Preisen()
        {
            TestDatenbank.Neue();
            // Yesterday's date makes the rows seeded with it valid now, between the 2020 entry and
            // the 2099 entry that lies in the future.
            DateTime gestern = DateTime.Today.AddDays(-1);
            TestDatenbank.Fuehre("INSERT INTO dbo.nosl (nosl_mandant, nosl_key_lief, nosl_key_agru, nosl_key_aaus) VALUES (1, 10, 100, 1), (1, 10, 101, 1)");
            TestDatenbank.Fuehre("INSERT INTO dbo.nose (nose_mandant, nose_key_lief) VALUES (1, 10)");
            TestDatenbank.Fuehre("INSERT INTO dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_libez, agru_key_lief, agru_key_saison, agru_deldat) VALUES (1, 100, 'A-100', 'Halbschuh', 20, 5, NULL), (1, 101, 'A-101', 'Stiefel', 20, 5, '2026-01-01')");
            TestDatenbank.Fuehre("INSERT INTO dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_bild_name, aaus_NOS_Aktiv, aaus_lianr, aaus_weite, aaus_farbe) VALUES (1, 100, 1, 'a100.jpg', 1, 'L-100', 'G', 'RT'), (1, 101, 1, 'a101.jpg', 0, 'L-101', 'G', 'RT')");
            TestDatenbank.Fuehre("INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (1, 10, 'NosLieferant'), (1, 20, 'Hersteller')");
            TestDatenbank.Fuehre("INSERT INTO dbo.sais (sais_mandant, sais_key_saison, sais_bez) VALUES (1, 5, 'Sommer')");
            TestDatenbank.Fuehre("INSERT INTO dbo.attr (attr_mandant, attr_key_agru, attr_key_aaus, attr_nos_faehig, attr_noei_eigenschaft) VALUES (1, 100, 1, 1, 'N1')");
            TestDatenbank.Fuehre("INSERT INTO dbo.noei (noei_mandant, noei_eigenschaft, noei_bez) VALUES (1, 'N1', 'Dauerartikel')");
            TestDatenbank.Fuehre("INSERT INTO dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_m_bestand, abes_m_leihgabe, abes_m_transfer, abes_m_dispo, abes_m_verkauft, abes_Max_Best) VALUES (1, 100, 1, 5, 1, 2, 3, 4, 10), (1, 100, 1, 2, 0, 0, 1, 6, 5)");
            TestDatenbank.Fuehre("INSERT INTO dbo.weit (weit_mandant, weit_weite, weit_bez) VALUES (1, 'G', 'Weite G')");
            TestDatenbank.Fuehre("INSERT INTO dbo.farb (farb_mandant, farb_farbe, farb_bez) VALUES (1, 'RT', 'Rot')");
            TestDatenbank.Fuehre("INSERT INTO dbo.arek (arek_mandant, arek_key_agru, arek_key_aaus, arek_pos_ref, arek_ab, arek_netto) VALUES (1, 100, 1, 1, '2020-01-01', 15), (1, 100, 1, 1, '" + gestern.ToString("yyyy-MM-dd") + "', 20), (1, 100, 1, 2, '" + gestern.ToString("yyyy-MM-dd") + "', 25), (1, 100, 1, 1, '2099-01-01', 30)");
            TestDatenbank.Fuehre("INSERT INTO dbo.arvk (arvk_mandant, arvk_key_agru, arvk_key_aaus, arvk_pos_ref, arvk_key_fili, arvk_ab, arvk_vk_akt) VALUES (1, 100, 1, 1, 0, '" + gestern.ToString("yyyy-MM-dd") + "', 49.95), (1, 100, 1, 1, 3, '" + gestern.ToString("yyyy-MM-dd") + "', 39.95)");
            var mapper = new NosEigenschaftMapper();

            // Single expects only article 100; article 101 differs by its agru_deldat,
            // aaus_NOS_Aktiv 0 and missing attr row.
            NosEigenschaft nos = mapper.HoleAlle(_P).Single();
            Assert.Equal((100, (byte)1, "A-100", "Halbschuh", "a100.jpg", "L-100", "NosLieferant", "Hersteller"), (nos.agru_key_agru, nos.aaus_key_aaus, nos.agru_anr, nos.agru_libez, nos.aaus_bild_name, nos.aaus_lianr, nos.lief_kurz_nos, nos.herst_kurz));
            Assert.Equal(("Weite G", "Rot", "Sommer", true, true, "N1", "Dauerartikel"), (nos.weit_bez, nos.farb_bez, nos.sais_bez, nos.attr_nos_faehig, nos.aaus_NOS_Aktiv, nos.noei_eigenschaft, nos.noei_bez));
            // arek_netto 20 is the price for position 1 dated yesterday, not 15 from 2020, 30 from
            // 2099 or 25 of position 2; arvk_vk_akt 49.95 is the row with fili key 0, not 39.95
            // for key 3. Over both abes rows, bestand 10 matches bestand plus leihgabe plus
            // transfer (5+1+2 and 2+0+0), dispo 4 is 3+1, umsatz 10 is 4+6 and max_nos_menge 15 is
            // 10+5.
            Assert.Equal((20m, 49.95m, 10m, 4m, 10m, 15m), (nos.arek_netto, nos.arvk_vk_akt, nos.bestand, nos.dispo, nos.umsatz, nos.max_nos_menge));

            // A-1% would also cover A-101, but that article is not in the result at all, so one
            // row is expected.
            Assert.Single(mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("agru_anr", "A-1%", Operator.Like)));
            // A filter value that matches no aaus_lianr yields an empty list rather than an error.
            Assert.Empty(mapper.HoleAlleFuerFilter(_P, TestDatenbank.Filter("aaus_lianr", "L-999")));
        }
    }
}
