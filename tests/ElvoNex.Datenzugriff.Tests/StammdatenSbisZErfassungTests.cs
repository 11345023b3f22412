/*
 * Checks the sales and goods-receipt entry mappers against one data set that _LegeArtikelAn writes
 * by raw SQL: a supplier, a trademark, two articles with variants and sizes, stock rows in two
 * filialen, a no-stock attribute, an article of a second mandant and order lines. The sales tests
 * read filiale 10, then check the stock-after-sale and turnover-after-return calculations and the
 * errors PruefeBuchung reports from them. The goods-receipt test reads all matching articles for
 * filiale 11. The private Umsatz class is the booking passed to PruefeBuchung.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Wareneingang;
using ElvoNex.Datenzugriff.Mapper.Wareneingang;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Verkaufs- und Wareneingangserfassung: Artikel mit Bestand, Umsatz, Dispo und Liefertermin einer Filiale; Prüfung von Verkäufen und Rücknahmen.
    /// </summary>
    public class StammdatenSbisZErfassungTests
    {
        /// <summary>
        /// Minimal IUmsatzBuchung: the four key parts and a quantity, positive for a sale and
        /// negative for a return.
        /// </summary>
        private sealed class Umsatz : IUmsatzBuchung
        {
            public int KeyAgru { get; set; }
            public byte KeyAaus { get; set; }
            public byte PosRef { get; set; }
            public int KeyFili { get; set; }
            public int Menge { get; set; }
        }

        private static void _LegeArtikelAn()
        {
            // Written as SQL datetime literals so that order lines below can be dated relative to
            // today.
            string morgen = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd") + " 00:00:00.000";
            string uebermorgen = DateTime.Today.AddDays(2).ToString("yyyy-MM-dd") + " 00:00:00.000";
            TestDatenbank.Fuehre("INSERT dbo.lief (lief_mandant, lief_key_lief, lief_lief, lief_kurz) VALUES (1, 5, 4711, 'Adler')");
            TestDatenbank.Fuehre("INSERT dbo.trmk (trmk_Mandant, trmk_Trademark, trmk_Bez, trmk_editor, trmk_editdat) VALUES (1, '12', 'Falke', 1, '2026-01-01 00:00:00.000')");
            // Article 100 has a trademark and article 200 none; both use size grid G1 and supplier
            // key 5.
            TestDatenbank.Fuehre("INSERT dbo.agru (agru_mandant, agru_key_agru, agru_matchcode, agru_anr, agru_libez, agru_Trademark, agru_key_lief, agru_gg) VALUES (1, 100, 9001, 'ANR-1', 'Sneaker', '12', 5, 'G1'), (1, 200, 9002, 'ANR-2', 'Stiefel', NULL, 5, 'G1')");
            TestDatenbank.Fuehre("INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_lianr, aaus_war_eing_dat) VALUES (1, 100, 1, 'L-100', '2026-02-03 00:00:00.000'), (1, 200, 1, 'L-200', NULL)");
            TestDatenbank.Fuehre("INSERT dbo.grps (grps_mandant, grps_gg, grps_pos_ref, grps_groesse) VALUES (1, 'G1', 1, '40'), (1, 'G1', 2, '41')");
            // Stock rows: 100/pos 1/filiale 10 with stock 3, dispo 1, sold 2; 100/pos 2/filiale 10
            // all zero; 200/pos 1/filiale 10 with only dispo 2; 100/pos 1/filiale 11 with stock 7
            // and sold 1.
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, abes_m_bestand, abes_m_dispo, abes_m_verkauft) VALUES (1, 100, 1, 1, 10, 3, 1, 2), (1, 100, 1, 2, 10, 0, 0, 0), (1, 200, 1, 1, 10, 0, 2, 0), (1, 100, 1, 1, 11, 7, 0, 1)");
            TestDatenbank.Fuehre("INSERT dbo.attr (attr_mandant, attr_key_agru, attr_key_aaus, attr_ohne_bestand) VALUES (1, 200, 1, 1)");
            // The same article key 100 under mandant 2, with stock in filiale 10; it must not show
            // up in mandant 1 reads.
            TestDatenbank.Fuehre("INSERT dbo.agru (agru_mandant, agru_key_agru, agru_matchcode, agru_anr, agru_libez) VALUES (2, 100, 9101, 'ANR-9', 'Fremd')");
            TestDatenbank.Fuehre("INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus) VALUES (2, 100, 1)");
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili, abes_m_bestand, abes_m_dispo, abes_m_verkauft) VALUES (2, 100, 1, 1, 10, 4, 0, 0)");
            // For article 100, the lines for tomorrow and the day after are open and two are dated
            // in the past; the line for 200 is fully received, 2 of 2.
            TestDatenbank.Fuehre("INSERT dbo.bpag (bpag_mandant, bpag_key_agru, bpag_key_aaus, bpag_liefzeit, bpag_statusWE, bpag_menge, bpag_eing_menge) VALUES (1, 100, 1, '" + uebermorgen + "', 1, 5, 0), (1, 100, 1, '" + morgen + "', 1, 5, 1), (1, 100, 1, '2020-01-01 00:00:00.000', 1, 5, 0), (1, 100, 1, '2020-01-01 00:00:00.000', 4, 5, 0), (1, 200, 1, '" + morgen + "', 1, 2, 2)");
        }

        [Fact]
        public void Verkaufserfassung_liefert_Artikel_der_Filiale_mit_Bestand_Umsatz_oder_Dispo()
        {
            TestDatenbank.Neue();
            _LegeArtikelAn();
            var mapper = new VerkaufsErfassungMapper();

            // The filiale is passed both as a filter and as an argument.
            var zeilen = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "abes_key_fili", 10) }, 10)
                .Select(v => v.VerkaufArtikeldaten).ToList();

            // Article 9001 appears once, for pos 1; its all-zero pos 2 row is left out, while 9002
            // qualifies through its dispo of 2 alone.
            Assert.Equal(new[] { (9001, (byte)1), (9002, (byte)1) }, zeilen.Select(z => (z.Identnr, z.PosRef)));
            VerkaufArtikeldaten sneaker = zeilen[0];
            // Hersteller joins supplier number and short name with a space, Handelsmarke does the
            // same with trademark code and text, and the size comes from grid G1 at pos 1.
            Assert.Equal(("Sneaker", "4711 Adler", "12 Falke", "L-100", new DateTime(2026, 2, 3), "40"), (sneaker.Modell, sneaker.Hersteller, sneaker.Handelsmarke, sneaker.Herstellerartnr, sneaker.LetzterWe, sneaker.Groesse));
            // Bestand, Umsatz and Dispo are the stock, sold and dispo values of the filiale-10
            // row; the no-stock flag is false because only article 200 has an attr row.
            Assert.Equal((3m, 2m, 1m, 100, (byte)1, 10, false), (sneaker.Bestand, sneaker.Umsatz, sneaker.Dispo, sneaker.KeyAgru, sneaker.KeyAaus, sneaker.KeyFili, sneaker.AttrOhneBestand));
            // The earliest open delivery date: tomorrow wins over the day after, and the
            // past-dated lines do not count.
            Assert.Equal(DateTime.Today.AddDays(1), sneaker.Liefertermin);
            Assert.True(zeilen[1].AttrOhneBestand);
            // Article 200's only order line is fully received, so no Liefertermin is set and the
            // default DateTime comes back.
            Assert.Equal(("Stiefel", default(DateTime)), (zeilen[1].Modell, zeilen[1].Liefertermin));

            VerkaufArtikeldaten ohneBestand = mapper.HoleAlleFuerArtikelOhneBestandFilter(TestDatenbank.Parameter, 100, 1, 11).Single().VerkaufArtikeldaten;
            Assert.Equal((9001, 11, "40", 0m), (ohneBestand.Identnr, ohneBestand.KeyFili, ohneBestand.Groesse, ohneBestand.Bestand));
        }

        [Fact]
        public void Verkaufserfassung_prueft_Verkaeufe_und_Ruecknahmen_gegen_Bestand_und_Umsatz()
        {
            TestDatenbank.Neue();
            _LegeArtikelAn();
            var mapper = new VerkaufsErfassungMapper();

            // Stock 3 minus a sale of 2 gives 1.
            Assert.Equal(1, mapper.ErmittleBestandNachVerkaufFuer(TestDatenbank.Parameter, 100, 1, 1, 10, 2));
            // Pos 3 has no stock row, so the sale of 2 starts from 0 and gives -2.
            Assert.Equal(-2, mapper.ErmittleBestandNachVerkaufFuer(TestDatenbank.Parameter, 100, 1, 3, 10, 2));
            // Sold 2 minus a return of 3 gives -1.
            Assert.Equal(-1, mapper.ErmittleUmsatzNachRuecknahmeFuer(TestDatenbank.Parameter, 100, 1, 1, 10, 3));

            // Selling exactly the stock of 3 ends at 0, which is accepted.
            Assert.False(mapper.PruefeBuchung(TestDatenbank.Parameter, new Umsatz { KeyAgru = 100, KeyAaus = 1, PosRef = 1, KeyFili = 10, Menge = 3 }).HatFehler());
            // A sale of 4 would leave -1; the error holds the key as a comma list and its text
            // names the four key parts.
            FehlerObjekt zuViel = mapper.PruefeBuchung(TestDatenbank.Parameter, new Umsatz { KeyAgru = 100, KeyAaus = 1, PosRef = 1, KeyFili = 10, Menge = 4 });
            Assert.True(zuViel.HatFehler());
            Assert.Equal("100,1,1,10", zuViel.EingefuegterSchluessel);
            Assert.Contains("Der Bestand wird durch den Verkauf negativ: KeyAgru 100, KeyAaus 1, PosRef 1, KeyFili 10", zuViel.ToString());
            // A negative quantity is a return: taking back 2 of the 2 sold ends at 0 and passes,
            // while 3 fails with the turnover message.
            Assert.False(mapper.PruefeBuchung(TestDatenbank.Parameter, new Umsatz { KeyAgru = 100, KeyAaus = 1, PosRef = 1, KeyFili = 10, Menge = -2 }).HatFehler());
            FehlerObjekt zuVielZurueck = mapper.PruefeBuchung(TestDatenbank.Parameter, new Umsatz { KeyAgru = 100, KeyAaus = 1, PosRef = 1, KeyFili = 10, Menge = -3 });
            Assert.Contains("Der Umsatz wird durch die Rücknahme negativ: KeyAgru 100", zuVielZurueck.ToString());
            // A zero quantity passes.
            Assert.False(mapper.PruefeBuchung(TestDatenbank.Parameter, new Umsatz { KeyAgru = 100, KeyAaus = 1, PosRef = 1, KeyFili = 10, Menge = 0 }).HatFehler());
        }

        [Fact]
        public void Wareneingangserfassung_liefert_alle_Artikel_mit_Bestand_und_Dispo_der_Filiale()
        {
            TestDatenbank.Neue();
            _LegeArtikelAn();
            var mapper = new WeErfassungMapper();

            // The Like filter on the article number also matches the mandant 2 article, which must
            // still be left out.
            var zeilen = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "agru_anr", "ANR-%") }, 11)
                .Select(w => w.WeArtikeldaten).ToList();

            // Every matching mandant-1 article is listed: 9001 with its filiale-11 stock row, and
            // 9002, which has no stock row there, with KeyFili 0.
            Assert.Equal(new[] { (9001, 11), (9002, 0) }, zeilen.Select(z => (z.Identnr, z.KeyFili)));
            WeArtikeldaten sneaker = zeilen[0];
            // Stock 7 and dispo 0 come from the filiale-11 row, and Liefertermin follows the same
            // order lines as in the sales read.
            Assert.Equal(("ANR-1", "Sneaker", "4711 Adler", "12 Falke", "L-100", 7m, 0m, "40", DateTime.Today.AddDays(1)), (sneaker.Artikelnummer, sneaker.Modell, sneaker.Hersteller, sneaker.Handelsmarke, sneaker.Herstellerartnr, sneaker.Bestand, sneaker.Dispo, sneaker.Groesse, sneaker.Liefertermin));
        }
    }
}
