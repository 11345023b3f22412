/*
 * Tests the typed search mappers for articles, barcodes, returns articles, suppliers, sizes, FEDAS
 * categories, customers and receipts. Each test resets the database, either directly or through
 * _LegeArtikelAn or _LegeLieferantenAn, and then seeds rows with raw INSERT statements. It then
 * queries with wildcard search texts, supplier restrictions and result limits, and checks the
 * returned keys and joined columns in order. Several tests rely on seeded rows that must not be
 * found, such as deleted rows, rows of another mandant or rows of another supplier.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die typisierten Suchen: Artikel-, Barcode-, Retouren-, Lieferanten-, Größen- und FEDAS-Suche.
    /// </summary>
    public class SucheMapperTests
    {
        /// <summary>
        /// Each string is one complete statement; they run in the given order.
        /// </summary>
        private static void Fuehre(params string[] anweisungen)
        {
            foreach (string anweisung in anweisungen)
            {
                TestDatenbank.Fuehre(anweisung);
            }
        }

        /// <summary>
        /// Drei Artikel des Lieferanten 1 (einer gelöscht), einer des Lieferanten 2, mit Ausführung, Attributen,
        /// Größengang G1 (38, 40, 42), Fremd-EAN und Stück-ID.
        /// </summary>
        private static void _LegeArtikelAn()
        {
            // Resets the database so only the rows below exist.
            TestDatenbank.Neue();
            // The seed holds articles A100 and A110 and the deleted A120 from supplier 1, and B200
            // from supplier 2. Order and supplier numbers are stored raw and cleaned (for example
            // 'L-77' and 'L77'). Only A100 has the season, memo, attr colour and weite W1. A100
            // variant 1 has an EAN on size position 2, and A110 variant 1 has a piece ID on
            // position 3.
            Fuehre(
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_retouren_konditionen, lief_mit_vertrauenslimit) VALUES (1, 1, 100, 'Alpha', 'R30', 1)",
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (1, 2, 200, 'Beta')",
                "INSERT dbo.sais (sais_mandant, sais_key_saison, sais_saison, sais_bez) VALUES (1, 7, 24, 'Sommer')",
                "INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief, agru_memo, agru_key_saison) VALUES (1, 10, 'A100', 5100, 'G1', 'Modell Nord', 1, 'Sonderposten', 7)",
                "INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief) VALUES (1, 11, 'A110', 5110, 'G1', 'Modell Süd', 1)",
                "INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief, agru_deldat, agru_deleditor) VALUES (1, 12, 'A120', 5120, 'G1', 'Modell Alt', 1, '2020-01-01', 3)",
                "INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_matchcode, agru_gg, agru_libez, agru_key_lief) VALUES (1, 20, 'B200', 5200, 'G1', 'Modell Nord', 2)",
                "INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_lianr, aaus_lianr_bereinigt, aaus_ordernr, aaus_OrderNr_bereinigt, aaus_weite, aaus_war_eing_dat) VALUES (1, 10, 1, 'L-77', 'L77', 'O-1', 'O1', 'W1', '2026-03-01')",
                "INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_lianr, aaus_lianr_bereinigt) VALUES (1, 11, 1, 'X-1', 'X1')",
                "INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_lianr, aaus_lianr_bereinigt) VALUES (1, 12, 1, 'L-78', 'L78')",
                "INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_lianr, aaus_lianr_bereinigt) VALUES (1, 20, 1, 'L-79', 'L79')",
                "INSERT dbo.attr (attr_mandant, attr_key_agru, attr_key_aaus, attr_lief_artnr, attr_vedes_lieferantenanr, attr_farb_bez) VALUES (1, 10, 1, 'LA1', 'V-10', 'rot')",
                "INSERT dbo.attr (attr_mandant, attr_key_agru, attr_key_aaus, attr_vedes_lieferantenanr) VALUES (1, 20, 1, 'V-20')",
                "INSERT dbo.weit (weit_mandant, weit_weite, weit_bez) VALUES (1, 'W1', 'Weit')",
                "INSERT dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_int_pos, grps_groesse, grps_druck) VALUES (1, 'G1', 1, 1, '38', 'S')",
                "INSERT dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_int_pos, grps_groesse, grps_druck) VALUES (1, 'G1', 2, 2, '40', 'M')",
                "INSERT dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_int_pos, grps_groesse, grps_druck) VALUES (1, 'G1', 3, 3, '42', 'L')",
                "INSERT dbo.aean (aean_mandant, aean_key_agru, aean_key_aaus, aean_pos_ref, aean_ean13_bereinigt) VALUES (1, 10, 1, 2, '4001')",
                "INSERT dbo.aind (aind_mandant, aind_key_agru, aind_key_aaus, aind_pos_ref, aind_stueckid) VALUES (1, 11, 1, 3, 'ST-9')");
        }

        [Fact]
        public void Artikelsuche_nach_Nummer_Bestellnummer_Modell_Ident_Bemerkung_und_Vedes()
        {
            _LegeArtikelAn();
            var mapper = new ArtikelSucheMapper();
            var sp = TestDatenbank.Parameter;

            // Even with surrounding blanks and the " / 01" suffix, the text still finds the two
            // live articles whose number starts with "A1". The deleted A120 is not returned.
            var nachNummer = mapper.HoleSuchergebnis(sp, " A1* / 01 ", 10);
            Assert.Equal(new[] { "A100", "A110" }, nachNummer.Select(a => a.agru_anr));
            // The first hit also carries joined columns from lief, sais and attr, plus the article
            // memo.
            Assert.Equal(("Alpha", 100m, (byte)24, "rot", "Sonderposten"), (nachNummer[0].lief_kurz, nachNummer[0].lief_lief, nachNummer[0].sais_saison, nachNummer[0].attr_farb_bez, nachNummer[0].agru_memo));
            // A limit of 1 cuts the two matches down to one.
            Assert.Single(mapper.HoleSuchergebnis(sp, "A1*", 1));
            Assert.Empty(mapper.HoleSuchergebnis(sp, "C*", 10));

            // Supplier "1" excludes B200. A120 also matches "A*" but is deleted.
            Assert.Equal(new[] { "A100", "A110" }, mapper.HoleSuchergebnisViaArtikelnummerUndLieferant(sp, "A*", "1", 10).Select(a => a.agru_anr));
            // "7" occurs in the cleaned order numbers L77 and L79. L78 also contains it but
            // belongs to the deleted A120.
            Assert.Equal(new[] { "A100", "B200" }, mapper.HoleSuchergebnisViaBestellnummer(sp, "7", 10).Select(a => a.agru_anr));
            Assert.Equal(new[] { "A100" }, mapper.HoleSuchergebnisViaBestellnummerUndLieferant(sp, "L7", "1", 10).Select(a => a.agru_anr));
            // The leading wildcard matches "Modell Nord" for both suppliers.
            Assert.Equal(new[] { "A100", "B200" }, mapper.HoleSuchergebnisViaModell(sp, "*Nord", 10).Select(a => a.agru_anr));
            Assert.Equal(new[] { "B200" }, mapper.HoleSuchergebnisViaModellUndLieferant(sp, "*Nord", "2", 10).Select(a => a.agru_anr));
            // The ident is agru_matchcode; 5110 belongs to A110.
            Assert.Equal(new[] { "A110" }, mapper.HoleSuchergebnisViaIdent(sp, "5110", 10).Select(a => a.agru_anr));
            // 5110 belongs to supplier 1, so restricting to supplier 2 finds nothing.
            Assert.Empty(mapper.HoleSuchergebnisViaIdentUndLieferant(sp, "5110", "2", 10));
            Assert.Equal(new[] { "A100" }, mapper.HoleSuchergebnisViaBemerkung(sp, "Sonder*", 10).Select(a => a.agru_anr));
            Assert.Empty(mapper.HoleSuchergebnisViaBemerkungUndLieferant(sp, "Sonder*", "2", 10));
            // "?" matches one character, so "V-?0" finds both V-10 and V-20.
            Assert.Equal(new[] { "A100", "B200" }, mapper.HoleSuchergebnisViaVedesAnr(sp, "V-?0", 10).Select(a => a.agru_anr));
            Assert.Equal(new[] { "B200" }, mapper.HoleSuchergebnisViaVedesAnrUndLieferant(sp, "V-*", "2", 10).Select(a => a.agru_anr));

            // An article number and a Vedes number together return both matching articles, A110 by
            // its number and B200 by V-20, so either criterion selects a row.
            Assert.Equal(new[] { "A110", "B200" }, mapper.HoleSuchergebnisFuerVedes(sp, "A110", "V-20", null, 0, 10).Select(a => a.agru_anr));
            // The raw supplier article number 'L-77' alone finds A100, and a null limit is
            // accepted.
            Assert.Equal(new[] { "A100" }, mapper.HoleSuchergebnisFuerVedes(sp, null, null, "L-77", 1, null).Select(a => a.agru_anr));
            // Empty and blank texts yield no hits rather than all articles.
            Assert.Empty(mapper.HoleSuchergebnisFuerVedes(sp, "", " ", null, 1, 10));
        }

        [Fact]
        public void Artikelsuche_mit_geloeschten_Artikeln_nur_auf_Wunsch()
        {
            _LegeArtikelAn();
            var mapper = new ArtikelSucheMapper();

            // The extra "InklGeloeschteArtikel" argument adds the deleted A120; without it the
            // same search returns two articles.
            var mitGeloeschten = mapper.HoleSuchergebnis(TestDatenbank.Parameter, "A1*", 10, "InklGeloeschteArtikel");
            var ohneGeloeschte = mapper.HoleSuchergebnis(TestDatenbank.Parameter, "A1*", 10);

            Assert.Equal(new[] { "A100", "A110", "A120" }, mitGeloeschten.Select(a => a.agru_anr));
            Assert.Equal(new[] { "A100", "A110" }, ohneGeloeschte.Select(a => a.agru_anr));
        }

        [Fact]
        public void Barcodesuche_nach_Fremd_EAN_IPOS_Barcode_und_Stueck_ID()
        {
            _LegeArtikelAn();
            var mapper = new BarcodeSucheMapper();
            var sp = TestDatenbank.Parameter;

            // "0004001" finds the stored '4001', so leading zeros are ignored. The hit resolves
            // EAN position 2 to size 40 and print value M through grps.
            var ean = mapper.HoleSuchergebnisViaFremdEan(sp, "0004001").Single();
            // This barcode resolves to A100, variant 1, size position 1.
            var ipos = mapper.HoleSuchergebnisViaIposBarcode(sp, "0100000100101").Single();
            // Piece ID ST-9 belongs to A110 position 3, which is size 42.
            var aind = mapper.HoleSuchergebnisViaAind(sp, "ST-9").Single();

            Assert.Equal(("A100", (byte)2, "40", "M"), (ean.agru_anr, ean.grps_pos_ref, ean.grps_groesse, ean.grps_druck));
            Assert.Equal(("A100", (byte)1, (byte)1, "38"), (ipos.agru_anr, ipos.aaus_key_aaus, ipos.grps_pos_ref, ipos.grps_groesse));
            Assert.Equal(("A110", "42"), (aind.agru_anr, aind.grps_groesse));
            // A barcode with other digits, a shorter one, or one containing letters finds nothing.
            Assert.Empty(mapper.HoleSuchergebnisViaIposBarcode(sp, "0100000120101"));
            Assert.Empty(mapper.HoleSuchergebnisViaIposBarcode(sp, "01000001001"));
            Assert.Empty(mapper.HoleSuchergebnisViaIposBarcode(sp, "01000001001AB"));
            // An EAN that is not stored finds nothing.
            Assert.Empty(mapper.HoleSuchergebnisViaFremdEan(sp, "4002"));
        }

        [Fact]
        public void Retourenartikelsuche_nach_Nummer_Liste_Filter_und_Bestellnummer()
        {
            _LegeArtikelAn();
            var mapper = new RvwArtikelSucheMapper();
            var sp = TestDatenbank.Parameter;

            var nachNummer = mapper.HoleSuchergebnisViaArtikelnummer(sp, "A1*", 10);
            var filter = Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "agru_libez", "Modell N%");

            Assert.Equal(new[] { "A100", "A110" }, nachNummer.Select(a => a.agru_anr));
            // A returns hit also carries the supplier's returns conditions and trust-limit flag,
            // the weite description joined through aaus_weite W1, and the goods-received date.
            Assert.Equal(("R30", true, 1, "Weit", new System.DateTime(2026, 3, 1)), (nachNummer[0].lief_retouren_konditionen, nachNummer[0].lief_mit_vertrauenslimit, nachNummer[0].lief_key_lief, nachNummer[0].weit_bez, nachNummer[0].aaus_war_eing_dat.Value));
            // The list is read as article keys. "x" is skipped, and 12 is the deleted A120, so
            // only A110 and B200 remain.
            Assert.Equal(new[] { "A110", "B200" }, mapper.HoleSuchergebnisFuerListe(sp, "11, 12, x, 20", 10).Select(a => a.agru_anr));
            // The filter yields one row per size: A100 and B200 are both "Modell Nord", which
            // gives 2 × 3 = 6 rows.
            Assert.Equal(new[] { "38", "40", "42", "38", "40", "42" }, mapper.HoleSuchergebnisFuerFilter(sp, filter, 10).Select(a => a.grps_groesse));
            // The limit counts these rows, so a limit of 1 leaves only A100's first size.
            Assert.Equal(new[] { "A100" }, mapper.HoleSuchergebnisFuerFilter(sp, filter, 1).Select(a => a.agru_anr));
            Assert.Equal(new[] { "A100", "B200" }, mapper.HoleSuchergebnisViaBestellnummer(sp, "7", 10).Select(a => a.agru_anr));
            // "L7" for supplier 2 finds B200 through L79; A100's L77 belongs to supplier 1.
            Assert.Equal(new[] { "B200" }, mapper.HoleSuchergebnisViaBestellnummerUndLieferant(sp, "L7", "2", 10).Select(a => a.agru_anr));
        }

        private static void _LegeLieferantenAn()
        {
            // Resets the database before seeding suppliers.
            TestDatenbank.Neue();
            // The seed has live suppliers 100 and 110 with addresses, a deleted supplier 120, a
            // supplier with key and number 0, and Gamma with a foreign address. Only supplier 2
            // has a lein row, with manual article creation 0.
            Fuehre(
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_ilnummer, lief_waer, lief_mbw) VALUES (1, 1, 100, 'Alpha', '4000000000001', 'EUR', 250)",
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (1, 2, 110, 'Beta')",
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz, lief_deldat) VALUES (1, 3, 120, 'Gelöscht', '2020-01-01')",
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (1, 0, 0, 'Ohne')",
                "INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (1, 4, 200, 'Gamma')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_plz, adre_ort, adre_land, adre_strasse, adre_Hausnummer, adre_email) VALUES (1, 1, 1, 1, 'Alpha GmbH', '50667', 'Köln', 'D', 'Ring', '5', 'info@alpha.de')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_plz, adre_ort, adre_land, adre_strasse) VALUES (1, 2, 1, 1, 'Beta AG', '80331', 'München', 'D', 'Weg')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_land) VALUES (1, 4, 1, 1, 'Gamma SA', 'F')",
                "INSERT dbo.lein (lein_mandant, lein_key_lief, lein_manuelle_artikelanlage) VALUES (1, 2, 0)");
        }

        [Fact]
        public void Lieferantensuche_nach_Nummer_oder_Kurzbezeichnung()
        {
            _LegeLieferantenAn();

            // "1*" matches supplier numbers 100 and 110; 120 is deleted.
            var treffer = new LiefSucheMapper().HoleSuchergebnis(TestDatenbank.Parameter, "1*", 10);
            var manuell = new LiefSucheManuelleAnlageMapper().HoleSuchergebnis(TestDatenbank.Parameter, "1*", 10);

            Assert.Equal(new[] { 100m, 110m }, treffer.Select(l => l.lief_lief));
            // The address is joined by supplier key, and a missing lief_mbw stays null.
            Assert.Equal(("Alpha GmbH", "Köln", "EUR", 250m, (decimal?)null), (treffer[0].adre_name1, treffer[0].adre_ort, treffer[0].lief_waer, treffer[0].lief_mbw.Value, treffer[1].lief_mbw));
            // The same mapper also matches the short name, so "Gam*" finds 200.
            Assert.Equal(new[] { 200m }, new LiefSucheMapper().HoleSuchergebnis(TestDatenbank.Parameter, "Gam*", 10).Select(l => l.lief_lief));
            // Alpha has no lein row and is allowed, while Beta's lein row holds 0 and is not. So
            // only an explicit 0 blocks the choice.
            Assert.Equal(new[] { true, false }, manuell.Select(l => l.IstAuswahlErlaubt));
        }

        [Fact]
        public void Lieferantenauswahl_filtert_nach_den_Eingaben()
        {
            _LegeLieferantenAn();
            var mapper = new StLiefAuswahlMapper();

            // An empty search returns every live supplier by number, without the deleted one and
            // without the supplier with key 0.
            var alle = mapper.SucheLieferantenFuer(TestDatenbank.Parameter, new StLiefSuche());
            // "*a*" matches the names of Alpha, Beta and Gamma. Land "D" drops Gamma, and a lower
            // bound of 105 drops Alpha (100), which leaves Beta.
            var nachName = mapper.SucheLieferantenFuer(TestDatenbank.Parameter, new StLiefSuche { Name = "*a*", Land = "D", LieferantenNrVon = 105 });
            // All criteria must hold at once. LieferantenNrBis 100 keeps supplier 100, so the
            // upper bound is inclusive.
            var nachOrt = mapper.SucheLieferantenFuer(TestDatenbank.Parameter, new StLiefSuche { Stadt = "K*", Plz = "5*", Strasse = "Ri?g", Email = "*@alpha.de", LiefKurz = "Al*", LieferantenNrBis = 100 });

            Assert.Equal(new[] { 100m, 110m, 200m }, alle.Select(l => l.LieferantenNr));
            Assert.Equal(new[] { "Beta" }, nachName.Select(l => l.LiefKurz));
            Assert.Equal(("Alpha GmbH", "Ring", "5", "4000000000001", 1), (nachOrt.Single().Name, nachOrt.Single().Strasse, nachOrt.Single().Hausnummer, nachOrt.Single().Gln, nachOrt.Single().KeyLief));
            // KeyLief alone selects Gamma.
            Assert.Equal(new[] { "Gamma" }, mapper.SucheLieferantenFuer(TestDatenbank.Parameter, new StLiefSuche { KeyLief = 4 }).Select(l => l.LiefKurz));
        }

        [Fact]
        public void Groessensuche_findet_die_Groesse_sonst_alle_des_Groessengangs()
        {
            _LegeArtikelAn();
            var mapper = new GroesseSucheMapper();

            // An existing size returns just its position, whose print value is M.
            Assert.Equal(new[] { "M" }, mapper.HoleSuchergebnis(TestDatenbank.Parameter, "G1;40", 10).Select(g => g.grps_druck));
            // An unknown size 99 falls back to all sizes of the run.
            Assert.Equal(new[] { "38", "40", "42" }, mapper.HoleSuchergebnis(TestDatenbank.Parameter, "G1;99", 10).Select(g => g.grps_groesse));
            // With no size given and a limit of 2, the first two positions are returned.
            Assert.Equal(new byte[] { 1, 2 }, mapper.HoleSuchergebnis(TestDatenbank.Parameter, "G1", 2).Select(g => g.grps_pos_ref));
        }

        [Fact]
        public void Groessensuche_mit_Bestand_der_Filialen()
        {
            _LegeArtikelAn();
            // Stock of A100 variant 1: branch 3 has 5 at position 2 and 1 at position 3, branch 4
            // has 2 at position 2, and branch 8 has 10 at position 2. A110 has 50 at position 2,
            // which must not count for A100.
            Fuehre(
                "INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand) VALUES (1, 10, 1, 3, 2, 5)",
                "INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand) VALUES (1, 10, 1, 4, 2, 2)",
                "INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand) VALUES (1, 10, 1, 8, 2, 10)",
                "INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand) VALUES (1, 10, 1, 3, 3, 1)",
                "INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_key_fili, abes_pos_ref, abes_m_bestand) VALUES (1, 11, 1, 3, 2, 50)");
            var mapper = new GroesseSucheMitBestandMapper();

            // The parts after size 40 are article key 10, variant 1 and branches 3 and 4. The
            // checks expect branch 3's 5 as abg, branch 4's 2 as ums, and 17 as the sum, which is
            // 5 + 2 + 10 over all branches of this article's position 2.
            var groesse = mapper.HoleSuchergebnis(TestDatenbank.Parameter, "G1;40;10;1;3;4", 10).Single();
            // An empty size returns all three positions, with sums 0, 17 and 1 (position 3 holds
            // only branch 3's 1).
            var alle = mapper.HoleSuchergebnis(TestDatenbank.Parameter, "G1;;10;1;3;4", 10).OrderBy(g => g.grps_pos_ref).ToList();
            // The branches are passed in swapped order, 4 then 3. Now abg holds branch 4's values
            // (0, 2, 0) and ums holds branch 3's values (0, 5, 1), so the first branch argument
            // feeds abg and the second feeds ums.
            var direkt = mapper.HoleGroessenMitBestand(TestDatenbank.Parameter, "G1", 10, 1, 4, 3).OrderBy(g => g.grps_pos_ref).ToList();

            Assert.Equal(("40", 5m, 2m, 17m), (groesse.grps_groesse, groesse.abes_m_bestand_abg, groesse.abes_m_bestand_ums, groesse.bestand_summe));
            Assert.Equal(new[] { 0m, 17m, 1m }, alle.Select(g => g.bestand_summe));
            Assert.Equal(new[] { 0m, 2m, 0m }, direkt.Select(g => g.abes_m_bestand_abg));
            Assert.Equal(new[] { 0m, 5m, 1m }, direkt.Select(g => g.abes_m_bestand_ums));
        }

        [Fact]
        public void Fedas_Autovervollstaendigung_findet_ueber_alle_Bezeichnungen()
        {
            TestDatenbank.Neue();
            Fuehre(
                "INSERT dbo.fkat (fkat_fkat, fkat_bez) VALUES ('1', 'Schuhe')",
                "INSERT dbo.ferl (ferl_fkat, ferl_ferl, ferl_bez) VALUES ('1', '10', 'Laufen')",
                "INSERT dbo.fhpt (fhpt_fkat, fhpt_ferl, fhpt_fhpt, fhpt_bez) VALUES ('1', '10', '11', 'Straße')",
                "INSERT dbo.fhpt (fhpt_fkat, fhpt_ferl, fhpt_fhpt, fhpt_bez) VALUES ('1', '10', '12', 'Gelände')",
                "INSERT dbo.funt (funt_fkat, funt_ferl, funt_fhpt, funt_funt, funt_bez) VALUES ('1', '10', '11', '01', 'Neutral')",
                "INSERT dbo.funt (funt_fkat, funt_ferl, funt_fhpt, funt_funt, funt_bez) VALUES ('1', '10', '12', '02', 'Trail')");

            // "länd" is part of "Gelände", so matching works on parts of the description. The
            // single hit carries codes and descriptions of all four levels.
            var gelaende = new FedasAutoCompleteMapper().Laden(TestDatenbank.Parameter, "länd").Single();
            // "auf" matches the ferl description "Laufen", so both funt rows below it are
            // returned.
            var laufen = new FedasAutoCompleteMapper().Laden(TestDatenbank.Parameter, "auf");

            Assert.Equal(("02", "12", "10", "1", "Gelände", "Laufen", "Schuhe", "Trail"), (gelaende.Funt, gelaende.Fhpt, gelaende.Ferl, gelaende.Fkat, gelaende.FhptBez, gelaende.FerlBez, gelaende.FkatBez, gelaende.FuntBez));
            Assert.Equal(new[] { "01", "02" }, laufen.Select(f => f.Funt));
        }
        [Fact]
        public void Kundensuche_nach_Nummer_Name_und_Filter_mit_Ansprechpartnern()
        {
            // Resets the database before seeding customers.
            TestDatenbank.Neue();
            // The seed has customers 1001 and 1002, a deleted 1003, and a "Meier" of mandant 2.
            // Customer 2 also has a second address named "Lager Meier" in Köln. Customer 2 has
            // contact persons Anna, Bert and the deleted Cleo.
            Fuehre(
                "INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_kurz) VALUES (1, 1, 1001, 'Meier')",
                "INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_kurz) VALUES (1, 2, 1002, 'Schulz')",
                "INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_kurz, kund_deldat) VALUES (1, 3, 1003, 'Meyer', '2020-01-01')",
                "INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kund, kund_kurz) VALUES (2, 4, 1004, 'Meier')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_ort) VALUES (1, 1, 2, 1, 'Hans Meier', 'Köln')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_ort) VALUES (1, 2, 2, 1, 'Eva Schulz', 'Bonn')",
                "INSERT dbo.adre (adre_mandant, adre_key_adre, adre_typ, adre_ansart, adre_name1, adre_ort) VALUES (1, 2, 2, 2, 'Lager Meier', 'Köln')",
                "INSERT dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name) VALUES (1, 2, 1, 'Anna')",
                "INSERT dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name) VALUES (1, 2, 2, 'Bert')",
                "INSERT dbo.kdap (kdap_mandant, kdap_key_kund, kdap_key_kdap, kdap_name, kdap_deldat) VALUES (1, 2, 3, 'Cleo', '2020-01-01')");
            var mapper = new KundSucheMapper();
            var sp = TestDatenbank.Parameter;
            var koeln = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "adre_ort", "Köln") };

            // Only 1001 matches: the mandant 2 Meier is excluded, and customer 2's second address
            // is not searched by default.
            Assert.Equal(new[] { 1001m }, mapper.HoleSuchergebnis(sp, "*Meier", 10).Select(k => k.kund_kund));
            // Each customer is returned once, and its kdap_name equals the short name. 1003 is
            // deleted.
            Assert.Equal(new[] { "Meier", "Schulz" }, mapper.HoleSuchergebnis(sp, "100?", 10).Select(k => k.kdap_name));
            // Customer 2's Köln address is the second one, so only 1001 matches the filter.
            Assert.Equal(new[] { 1001m }, mapper.HoleAlleFuerFilter(sp, koeln).Select(k => k.kund_kund));
            // With true, the rows are contact persons: Anna and Bert, without the deleted Cleo.
            Assert.Equal(new[] { "Anna", "Bert" }, mapper.HoleKundenFuerFilter(sp, new List<Filterkriterium>(), 10, true).Select(k => k.kdap_name));
            Assert.Equal(new[] { "Meier" }, mapper.HoleKundenFuerFilter(sp, new List<Filterkriterium>(), 1, false).Select(k => k.kdap_name));
            // This changes the mapper instance for later calls: HoleAlle then returns only 1001.
            mapper.AendereSqlSelectAlleEigenschaft(1);
            Assert.Equal(new[] { 1001m }, mapper.HoleAlle(sp).Select(k => k.kund_kund));

            // From here on, this instance searches all addresses, so customer 2's second address
            // now matches "*Meier" and "Köln".
            mapper.SucheKundenMitAllenAdressen();
            Assert.Equal(new[] { 1001m, 1002m }, mapper.HoleSuchergebnis(sp, "*Meier", 10).Select(k => k.kund_kund));
            Assert.Equal(new[] { 1001m, 1002m }, mapper.HoleKundenFuerFilter(sp, koeln, 10, false).Select(k => k.kund_kund));
        }

        [Fact]
        public void Kassenbonsuche_nach_Positionen_und_Belegen()
        {
            TestDatenbank.Neue();
            // Bon 4711 of mandant 1 holds a jacket and two scarves. Bon 4712 holds a jacket. A
            // mandant 2 bon with the same number must not appear.
            Fuehre(
                "INSERT dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos, kabp_anr, kabp_bezeichnung, kabp_menge, kabp_vkist_gesamt, kabp_editdat) VALUES (1, 3, 1, 4711, 1, 'A100', 'Jacke', 1, 99.5, '2026-12-01 10:00:00')",
                "INSERT dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos, kabp_anr, kabp_bezeichnung, kabp_menge, kabp_vkist_gesamt, kabp_editdat) VALUES (1, 3, 1, 4711, 2, 'B200', 'Schal', 2, 20, '2026-12-01 10:01:00')",
                "INSERT dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos, kabp_anr, kabp_bezeichnung, kabp_menge, kabp_vkist_gesamt, kabp_editdat) VALUES (1, 3, 1, 4712, 1, 'A100', 'Jacke', 1, 99.5, '2026-12-02 09:00:00')",
                "INSERT dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_bonnr, kabp_bonpos, kabp_anr, kabp_bezeichnung, kabp_menge, kabp_vkist_gesamt, kabp_editdat) VALUES (2, 3, 1, 4711, 1, 'A100', 'Jacke', 1, 10, '2026-12-01 10:00:00')");

            var jacken = new KabpSucheMapper().HoleAlleFuerSuchText(TestDatenbank.Parameter, "Jack*");
            var bon = new KabpSucheMapper().HoleAlleFuerSuchText(TestDatenbank.Parameter, "4711");
            var belege = new BelegSucheMapper().HoleSuchergebnis(TestDatenbank.Parameter, "471*", 10);

            // One position per bon holds a jacket, so the bon numbers 4711 and 4712 come back.
            Assert.Equal(new[] { 4711, 4712 }, jacken.Select(p => p.kabp_bonnr));
            // A bon number returns all its positions in order.
            Assert.Equal(new[] { "A100", "B200" }, bon.Select(p => p.kabp_anr));
            Assert.Equal((2, 20m), (bon[1].kabp_menge.Value, bon[1].kabp_vkist_gesamt.Value));
            // Receipt totals add up their positions: 99.5 + 20 = 119.5 for 4711, and 99.5 for
            // 4712.
            Assert.Equal(new[] { 119.5m, 99.5m }, belege.Select(b => b.kabp_vkist_gesamt.Value));
            // The receipt's time is its earliest position's edit time, not the second position's.
            Assert.Equal(new System.DateTime(2026, 12, 1, 10, 0, 0), belege[0].kabp_editdat);
            Assert.Single(new BelegSucheMapper().HoleSuchergebnis(TestDatenbank.Parameter, "471*", 1));
            // The Enc mappers must return the same results as the plain ones.
            Assert.Equal(jacken.Select(p => p.kabp_bonnr), new KabpSucheEncMapper().HoleAlleFuerSuchText(TestDatenbank.Parameter, "Jack*").Select(p => p.kabp_bonnr));
            Assert.Equal(belege.Select(b => b.kabp_vkist_gesamt), new BelegSucheEncMapper().HoleSuchergebnis(TestDatenbank.Parameter, "471*", 10).Select(b => b.kabp_vkist_gesamt));
        }
    }
}

