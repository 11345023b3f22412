/*
 * Tests the mappers for article-related master data on a fresh database per test. Most tests
 * follow the same round trip: save new records, check that an invalid one is refused through
 * AktuelleFehlermeldungen, read back, change, save again and delete. Some tests insert rows with
 * TestDatenbank.Fuehre into tables the mappers join or check, such as tax codes, suppliers,
 * permission groups and options. Filter builds a single AND equality criterion, used for both
 * HoleAlleFuerFilter and LoescheFuerFilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class StammdatenAAusfuehrungTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        private static List<Filterkriterium> Filter(string feld, object wert)
        {
            return new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, feld, wert) };
        }

        [Fact]
        public void Aetg_Ambm_Arlt_Ampl_speichern_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var aetg = new AetgMapper();
            aetg.Speichere(P, new Aetg { aetg_mandant = 1, aetg_key_agru = 10, aetg_key_aaus = 1, aetg_pos_ref = 1, aetg_groesse_eu = "42", aetg_groesse_uk = "8", Status = ElementStatus.Neu });
            // A position reference of 0 is refused, so only the first size record is stored.
            aetg.Speichere(P, new Aetg { aetg_mandant = 1, aetg_key_agru = 10, aetg_key_aaus = 1, aetg_pos_ref = 0, Status = ElementStatus.Neu });
            Assert.True(aetg.AktuelleFehlermeldungen.HatFehler());
            Aetg groesse = aetg.HoleAlle(P).Single();
            groesse.aetg_groesse_us = "9";
            aetg.Speichere(P, groesse);
            // Changing the US size leaves the EU and UK sizes as saved.
            Assert.Equal(("42", "8", "9"), (aetg.HoleAlle(P).Single().aetg_groesse_eu, aetg.HoleAlle(P).Single().aetg_groesse_uk, aetg.HoleAlle(P).Single().aetg_groesse_us));
            aetg.Loesche(P, groesse);
            Assert.Empty(aetg.HoleAlle(P));

            var ambm = new AmbmMapper();
            ambm.Speichere(P, new Ambm { ambm_mandant = 1, ambm_key_agru = 10, ambm_key_aaus = 1, ambm_key_lief = 5, ambm_mindest_menge = 12, ambm_anlagedatum = new DateTime(2026, 4, 1), Status = ElementStatus.Neu });
            // The second record belongs to supplier 6 and has no creation date; the supplier
            // filter picks each record on its own.
            ambm.Speichere(P, new Ambm { ambm_mandant = 1, ambm_key_agru = 10, ambm_key_aaus = 2, ambm_key_lief = 6, ambm_mindest_menge = 1, Status = ElementStatus.Neu });
            Ambm menge = ambm.HoleAlleFuerFilter(P, Filter("ambm_key_lief", 5)).Single();
            Assert.Equal((12, new DateTime(2026, 4, 1)), (menge.ambm_mindest_menge, menge.ambm_anlagedatum));
            menge.ambm_mindest_menge = 24;
            ambm.Speichere(P, menge);
            ambm.Loesche(P, ambm.HoleAlleFuerFilter(P, Filter("ambm_key_lief", 6)).Single());
            // After the change and the deletion by supplier 6, only the record with the new
            // minimum of 24 remains.
            Assert.Equal(24, ambm.HoleAlle(P).Single().ambm_mindest_menge);

            var arlt = new ArltMapper();
            // A negative difference is accepted and read back as short.
            arlt.Speichere(P, new Arlt { arlt_mandant = 1, arlt_key_agru = 10, arlt_key_aaus = 1, arlt_differenz = -3, Status = ElementStatus.Neu });
            Arlt differenz = arlt.HoleAlle(P).Single();
            differenz.arlt_differenz = 4;
            arlt.Speichere(P, differenz);
            Assert.Equal((short)4, arlt.HoleAlle(P).Single().arlt_differenz);
            arlt.Loesche(P, differenz);
            Assert.Empty(arlt.HoleKurzliste(P));

            var ampl = new AmplMapper();
            ampl.Speichere(P, new Ampl { ampl_mandant = 1, ampl_key_agru = 10, ampl_key_aaus = 1, ampl_key_mapl = 3, Status = ElementStatus.Neu });
            // An article key of 0 is refused.
            ampl.Speichere(P, new Ampl { ampl_mandant = 1, ampl_key_agru = 0, ampl_key_aaus = 1, ampl_key_mapl = 3, Status = ElementStatus.Neu });
            Assert.True(ampl.AktuelleFehlermeldungen.HatFehler());
            Ampl platz = ampl.HoleAlle(P).Single();
            Assert.Equal(3, platz.ampl_key_mapl);
            platz.ampl_key_mapl = 4;
            ampl.Speichere(P, platz);
            platz = ampl.HoleAlle(P).Single();
            Assert.Equal(4, platz.ampl_key_mapl);
            ampl.Loesche(P, platz);
            Assert.Empty(ampl.HoleAlle(P));
        }

        [Fact]
        public void Attr_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new AttrMapper();
            mapper.Speichere(P, new Attr { attr_mandant = 1, attr_key_agru = 10, attr_key_aaus = 1, attr_farb_bez = "rot", attr_nos_faehig = true, attr_bild_id = 12.5m, attr_geschlecht = 2, attr_lieferzeit = 14, attr_zalando = true, attr_vertriebsstatus = "A", attr_editdat = new DateTime(2026, 5, 1), Status = ElementStatus.Neu });
            mapper.Speichere(P, new Attr { attr_mandant = 1, attr_key_agru = 10, attr_key_aaus = 2, Status = ElementStatus.Neu });
            // A variant key of 0 is refused, while the two records before it are stored.
            mapper.Speichere(P, new Attr { attr_mandant = 1, attr_key_agru = 10, attr_key_aaus = 0, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            Attr erstes = mapper.HoleAlleFuerFilter(P, Filter("attr_key_aaus", 1)).Single();
            // attr_otto was not set at creation and reads back as false.
            Assert.Equal(("rot", true, 12.5m, 2, (short?)14, true, false, "A"), (erstes.attr_farb_bez, erstes.attr_nos_faehig, erstes.attr_bild_id, erstes.attr_geschlecht, erstes.attr_lieferzeit, erstes.attr_zalando, erstes.attr_otto, erstes.attr_vertriebsstatus));
            erstes.attr_otto = true;
            erstes.attr_key_stkz = 8;
            mapper.Speichere(P, erstes);
            Attr geaendert = mapper.HoleAlleFuerFilter(P, Filter("attr_key_aaus", 1)).Single();
            Assert.Equal((true, 8), (geaendert.attr_otto, geaendert.attr_key_stkz));
            mapper.Loesche(P, geaendert);
            // After variant 1 is deleted, only variant 2 remains.
            Assert.Equal((byte)2, mapper.HoleAlle(P).Single().attr_key_aaus);
            Assert.Single(mapper.HoleKurzliste(P));
        }

        [Fact]
        public void Akep_Akvk_Akzu_Kalkulationsregeln_speichern_und_Lieferantenregeln()
        {
            TestDatenbank.Neue();
            var akep = new AkepMapper();
            akep.Speichere(P, new Akep { akep_mandant = 1, akep_key_akep = 1, akep_bis_vk = 49.99m, akep_rundung = 2, akep_abzug = 0.05m, Status = ElementStatus.Neu });
            Akep stufe = akep.HoleAlle(P).Single();
            // Rounding reads back as byte, and the limit and deduction as decimal.
            Assert.Equal((49.99m, (byte)2, 0.05m), (stufe.akep_bis_vk, stufe.akep_rundung, stufe.akep_abzug));
            stufe.akep_abzug = 0.1m;
            akep.Speichere(P, stufe);
            Assert.Equal(0.1m, akep.HoleAlle(P).Single().akep_abzug);
            akep.Loesche(P, stufe);
            Assert.Empty(akep.HoleAlle(P));

            var akvk = new AkvkMapper();
            akvk.Speichere(P, new Akvk { akvk_mandant = 1, akvk_key_akvk = 1, akvk_key_lief = 0, akvk_bis_ek = 100, akvk_kalkulation = 2.2m, Status = ElementStatus.Neu });
            akvk.Speichere(P, new Akvk { akvk_mandant = 1, akvk_key_akvk = 2, akvk_key_lief = 5, akvk_bis_ek = 50, akvk_kalkulation = 2.5m, Status = ElementStatus.Neu });
            // Rule 3 belongs to supplier 6, rule 4 has bis_ek 0, and rule 5 is saved with a
            // deletion date.
            akvk.Speichere(P, new Akvk { akvk_mandant = 1, akvk_key_akvk = 3, akvk_key_lief = 6, akvk_bis_ek = 50, Status = ElementStatus.Neu });
            akvk.Speichere(P, new Akvk { akvk_mandant = 1, akvk_key_akvk = 4, akvk_key_lief = 5, akvk_bis_ek = 0, Status = ElementStatus.Neu });
            akvk.Speichere(P, new Akvk { akvk_mandant = 1, akvk_key_akvk = 5, akvk_key_lief = 5, akvk_bis_ek = 80, akvk_deldat = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            // For supplier 5, the result holds rule 1 with supplier 0 and rule 2. Rule 4 with
            // bis_ek 0 and rule 5 with its deletion date are left out.
            Assert.Equal(new[] { 1, 2 }, akvk.HoleAlleFuerLieferanten(P, 5).Select(a => a.akvk_key_akvk).OrderBy(k => k));
            // HoleAlle counts four, leaving out only rule 5 with its deletion date.
            Assert.Equal(4, akvk.HoleAlle(P).Count);
            Akvk regel = akvk.HoleAlle(P).Single(a => a.akvk_key_akvk == 2);
            // Setting a deletion date and editor on rule 2 removes it from both readings.
            regel.akvk_deldat = new DateTime(2026, 6, 1);
            regel.akvk_deleditor = 7;
            akvk.Speichere(P, regel);
            Assert.Equal(new[] { 1 }, akvk.HoleAlleFuerLieferanten(P, 5).Select(a => a.akvk_key_akvk));
            // Deleting by supplier 6 removes rule 3, so HoleAlle ends with rules 1 and 4.
            akvk.LoescheFuerFilter(P, Filter("akvk_key_lief", 6));
            Assert.Equal(new[] { 1, 4 }, akvk.HoleAlle(P).Select(a => a.akvk_key_akvk).OrderBy(k => k));

            var akzu = new AkzuMapper();
            akzu.Speichere(P, new Akzu { akzu_mandant = 1, akzu_key_akzu = 1, akzu_ab_vksoll = 100, akzu_zugabewert = 5, akzu_etikett = "Z", Status = ElementStatus.Neu });
            Akzu zugabe = akzu.HoleAlle(P).Single();
            // The limit and the bonus value read back as nullable decimals.
            Assert.Equal(((decimal?)100, (decimal?)5, "Z"), (zugabe.akzu_ab_vksoll, zugabe.akzu_zugabewert, zugabe.akzu_etikett));
            zugabe.akzu_zugabewert = 7;
            akzu.Speichere(P, zugabe);
            Assert.Equal((decimal?)7, akzu.HoleAlle(P).Single().akzu_zugabewert);
            akzu.Loesche(P, zugabe);
            Assert.Empty(akzu.HoleAlle(P));
        }

        [Fact]
        public void Amko_Arau_Aukt_speichern_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var amko = new AmkoMapper();
            amko.Speichere(P, new Amko { amko_mandant = 1, amko_key_amko = 1, amko_kontext = "Kalkulation", amko_eigenschaft = "Faktor", amko_min = 1.5m, amko_max = 3m, Status = ElementStatus.Neu });
            // A context made only of a blank is refused.
            amko.Speichere(P, new Amko { amko_mandant = 1, amko_key_amko = 2, amko_kontext = " ", Status = ElementStatus.Neu });
            Assert.True(amko.AktuelleFehlermeldungen.HatFehler());
            Amko grenze = amko.HoleAlle(P).Single();
            Assert.Equal(("Faktor", 1.5m, 3m), (grenze.amko_eigenschaft, grenze.amko_min, grenze.amko_max));
            grenze.amko_max = 4m;
            amko.Speichere(P, grenze);
            Assert.Equal(4m, amko.HoleAlle(P).Single().amko_max);
            amko.Loesche(P, grenze);
            Assert.Empty(amko.HoleAlle(P));

            var arau = new ArauMapper();
            arau.Speichere(P, new Arau { arau_mandant = 1, arau_position = 1, arau_key_gebe = 2, arau_element = 3, arau_spalte = 4, Status = ElementStatus.Neu });
            // Position 0 is refused.
            arau.Speichere(P, new Arau { arau_mandant = 1, arau_position = 0, arau_key_gebe = 2, Status = ElementStatus.Neu });
            Assert.True(arau.AktuelleFehlermeldungen.HatFehler());
            Arau raster = arau.HoleAlle(P).Single();
            Assert.Equal(((byte)3, (byte)4), (raster.arau_element, raster.arau_spalte));
            raster.arau_spalte = 5;
            arau.Speichere(P, raster);
            Assert.Equal((byte)5, arau.HoleAlle(P).Single().arau_spalte);
            arau.Loesche(P, raster);
            Assert.Empty(arau.HoleAlle(P));

            // Tax code 2 is inserted so account 1 can show its name; account 2 refers to code 3,
            // which has no row.
            TestDatenbank.Fuehre("INSERT INTO dbo.mwkz (mwkz_mandant, mwkz_key_mwkz, mwkz_bez) VALUES (1, 2, 'voll')");
            var aukt = new AuktMapper();
            aukt.Speichere(P, new Aukt { aukt_mandant = 1, aukt_key_aukt = 1, aukt_konto = 8400, aukt_bez = "Erlöse", aukt_summierung = true, aukt_key_mwkz = 2, Status = ElementStatus.Neu });
            aukt.Speichere(P, new Aukt { aukt_mandant = 1, aukt_key_aukt = 2, aukt_konto = 8300, aukt_bez = "ermäßigt", aukt_key_mwkz = 3, Status = ElementStatus.Neu });
            List<Aukt> konten = aukt.HoleAlle(P).OrderBy(a => a.aukt_key_aukt).ToList();
            // The joined name is voll for code 2 and null for the missing code 3; both accounts
            // are still returned.
            Assert.Equal(("voll", (string)null, (bool?)true, 8400), (konten[0].mwkz_bez, konten[1].mwkz_bez, konten[0].aukt_summierung, konten[0].aukt_konto));
            konten[1].aukt_konto = 8310;
            aukt.Speichere(P, konten[1]);
            aukt.Loesche(P, konten[0]);
            Assert.Equal(8310, aukt.HoleAlle(P).Single().aukt_konto);
        }

        [Fact]
        public void Aube_Berechtigungen_speichern_und_eindeutig_lesen()
        {
            TestDatenbank.Neue();
            var mapper = new AubeMapper();
            mapper.Speichere(P, new Aube { aube_key_berechtigung = "Artikel", aube_key_bero = 1, aube_mandant = 1, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Aube { aube_key_berechtigung = "Artikel", aube_key_bero = 2, aube_mandant = 1, Status = ElementStatus.Neu });
            // Three rows: Artikel for groups 1 and 2, and Kunden for group 2.
            mapper.Speichere(P, new Aube { aube_key_berechtigung = "Kunden", aube_key_bero = 2, aube_mandant = 1, Status = ElementStatus.Neu });

            Assert.Equal(3, mapper.HoleAlle(P).Count);
            // HoleDistinct returns one record per permission key, with aube_key_bero 0.
            Assert.Equal(new[] { ("Artikel", 0), ("Kunden", 0) }, mapper.HoleDistinct(P, null).Select(a => (a.aube_key_berechtigung, a.aube_key_bero)).OrderBy(a => a.Item1));
            Assert.Equal(new[] { 1, 2 }, mapper.HoleAlleFuerFilter(P, Filter("aube_key_berechtigung", "Artikel")).Select(a => a.aube_key_bero).OrderBy(k => k));
            // Deleting by group 2 removes two rows, one per permission, leaving Artikel for group
            // 1.
            mapper.LoescheFuerFilter(P, Filter("aube_key_bero", 2));
            Assert.Equal(1, mapper.HoleAlle(P).Single().aube_key_bero);
        }

        [Fact]
        public void Aeik_und_Aein_Merkmale_mit_Berechtigung_und_Einstellungen()
        {
            TestDatenbank.Neue();
            var aeik = new AeikMapper();
            aeik.Speichere(P, new Aeik { aeik_mandant = 1, aeik_key_aeik = 1, aeik_bezeichnung = "Schuhe", Status = ElementStatus.Neu });
            aeik.Speichere(P, new Aeik { aeik_mandant = 1, aeik_key_aeik = 2, aeik_bezeichnung = "Taschen", Status = ElementStatus.Neu });
            // User 7 gets permission group 3, which may neither do everything nor edit features,
            // and feature 2 is linked to that group.
            TestDatenbank.Fuehre("INSERT INTO dbo.robe (robe_mandant, robe_userid, robe_key_bero) VALUES (1, 7, 3)");
            TestDatenbank.Fuehre("INSERT INTO dbo.bero (bero_mandant, bero_key_bero, bero_darf_alles, bero_darf_merkmale_bearbeiten) VALUES (1, 3, 0, 0)");
            TestDatenbank.Fuehre("INSERT INTO dbo.mebe (mebe_mandant, mebe_key_aeik, mebe_key_bero) VALUES (1, 2, 3)");

            // Only the linked feature Taschen is returned.
            Assert.Equal(new[] { "Taschen" }, aeik.HoleAlleMitBerechtigung(P).Select(a => a.aeik_bezeichnung));
            TestDatenbank.Fuehre("UPDATE dbo.bero SET bero_darf_merkmale_bearbeiten = 1");
            // Once the group may edit features, both features are returned.
            Assert.Equal(2, aeik.HoleAlleMitBerechtigung(P).Count);
            Aeik schuhe = aeik.HoleAlle(P).Single(a => a.aeik_key_aeik == 1);
            schuhe.aeik_bezeichnung = "Stiefel";
            aeik.Speichere(P, schuhe);
            aeik.Loesche(P, aeik.HoleAlle(P).Single(a => a.aeik_key_aeik == 2));
            Assert.Equal("Stiefel", aeik.HoleAlle(P).Single().aeik_bezeichnung);

            // Option 77 with the value Wert77 becomes aein_attributOpti for the entries that carry
            // aein_option 77.
            TestDatenbank.Fuehre("INSERT INTO dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (1, 77, 'Wert77')");
            var aein = new AeinMapper();
            aein.Speichere(P, new GlobaleDefinitionen.Einstellungenverwaltung.Aein { aein_mandant = 1, aein_kontext = "ArtikelAnzeige", aein_key_aein = "k1", aein_attribut = "vk", aein_kategorie = "Preise_Kennzahlen", aein_istSichtbar = true, aein_reihenfolge = 2, aein_option = 77, Status = ElementStatus.Neu });
            aein.Speichere(P, new GlobaleDefinitionen.Einstellungenverwaltung.Aein { aein_mandant = 1, aein_kontext = "ArtikelVerwaltung", aein_key_aein = "k2", aein_attribut = "Verteilung", aein_kategorie = "X", aein_istSichtbar = true, Status = ElementStatus.Neu });
            aein.Speichere(P, new GlobaleDefinitionen.Einstellungenverwaltung.Aein { aein_mandant = 1, aein_kontext = "ArtikelAnzeige", aein_key_aein = "k3", aein_attribut = "ek", aein_kategorie = "KennzahlenGrid", aein_istSichtbar = false, Status = ElementStatus.Neu });
            aein.Speichere(P, new GlobaleDefinitionen.Einstellungenverwaltung.Aein { aein_mandant = 1, aein_kontext = "Merkmalsbearbeitung", aein_key_aein = "k4", aein_attribut = "OnlinePos", aein_key_aeik = 1, aein_option = 77, Status = ElementStatus.Neu });

            Assert.Equal("Wert77", aein.HoleAlle(P).Single(a => a.aein_key_aein == "k1").aein_attributOpti);
            // Attributes come back in upper case. k3, saved as invisible, and k4 are not in the
            // result.
            Assert.Equal(new[] { "VERTEILUNG", "VK" }, aein.ErmittleSichtbareKennzahlenFelder(P, null).Select(a => a.aein_attribut).OrderBy(a => a));
            // Features are found by the label of aeik 1, which was renamed to Stiefel above.
            var merkmal = aein.HoleMerkmaleFuer(P, "Stiefel").Single();
            Assert.Equal(("k4", "Wert77"), (merkmal.aein_key_aein, merkmal.aein_attributOpti));
            // HoleMarktplaetzeAnzeigen is true while the OnlinePos entry exists and false once it
            // is deleted by filter.
            Assert.True(aein.HoleMarktplaetzeAnzeigen(P));
            aein.LoescheFuerFilter(P, Filter("aein_attribut", "OnlinePos"));
            Assert.False(aein.HoleMarktplaetzeAnzeigen(P));
        }

        [Fact]
        public void AeanAnzeige_Barcodes_mit_Lieferant_und_Pruefung_auf_doppelte_Eans()
        {
            TestDatenbank.Neue();
            // Suppliers 5 and 6 are inserted so barcodes can show their short names.
            TestDatenbank.Fuehre("INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (1, 5, 'LIEF5')");
            TestDatenbank.Fuehre("INSERT INTO dbo.lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (1, 6, 'LIEF6')");
            var agru = new AgruMapper();
            agru.Speichere(P, new Agru { agru_mandant = 1, agru_key_agru = 10, agru_anr = "X-1", agru_key_lief = 5, agru_edi_artikel = true, Status = ElementStatus.Neu });
            agru.Speichere(P, new Agru { agru_mandant = 1, agru_key_agru = 11, agru_anr = "X-2", agru_key_lief = 5, Status = ElementStatus.Neu });
            var aean = new AeanMapper();
            aean.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 10, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "111", Status = ElementStatus.Neu });
            // This barcode carries aean_key_lief −6 and is expected with LIEF6; the first has none
            // and shows LIEF5, its article's supplier.
            aean.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 10, aean_key_aaus = 1, aean_pos_ref = 2, aean_counter = 1, aean_ean13 = "222", aean_key_lief = -6, Status = ElementStatus.Neu });
            aean.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 11, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "333", Status = ElementStatus.Neu });
            var mapper = new AeanAnzeigeMapper();

            List<AeanAnzeige> barcodes = mapper.HoleBarcodesFuer(P, 10, 1).ToList();
            // Both barcodes of article 10, variant 1, also carry the article's EDI flag.
            Assert.Equal(new[] { ("111", "LIEF5", true), ("222", "LIEF6", true) }, barcodes.Select(b => (b.aean_ean13, b.lief_kurz, b.agru_edi_artikel)));

            // The new list includes 0333, which matches the stored 333 of article X-2, and 111,
            // which article 10 itself already uses.
            var neue = new List<Aean> { new Aean { aean_key_agru = 10, aean_ean13 = "0333" }, new Aean { aean_key_agru = 10, aean_ean13 = "444" }, new Aean { aean_key_agru = 10, aean_ean13 = "111" } };
            // A duplicate makes the check return true and names the other article in the message.
            Assert.True(mapper.PruefeAufDoppelteEans(P, neue));
            Assert.Contains("333 wird bereits verwendet für Artikel X-2", mapper.AktuelleFehlermeldungen.ToString());
            agru.SetzeLoeschkennzeichenFuer(P, 11);
            // Once article 11 is marked deleted, no duplicate remains, so 111 on its own article
            // 10 does not count.
            Assert.False(mapper.PruefeAufDoppelteEans(P, neue));
            // Variant 0 raises ArgumentException.
            Assert.Throws<ArgumentException>(() => mapper.HoleBarcodesFuer(P, 10, 0));
        }

        [Fact]
        public void Artikeleigenschaften_werden_nie_gespeichert()
        {
            TestDatenbank.Neue();
            var mapper = new ArtikelEigenschaftenMapper();
            // Saving is expected to fail even for a record with status Neu.
            mapper.Speichere(P, new ArtikelEigenschaften { Mandant = 1, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
        }
    }
}
