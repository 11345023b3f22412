/*
 * Inserts article, variant and stock rows, then order, order-line and goods-receipt rows, and
 * checks what the two collective-print mappers return. Each test first calls TestDatenbank.Neue so
 * the inserts start from an empty database. Every mapper call receives TestDatenbank.Parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Sammeldruck: Artikel nach Artikelfilter und Artikel aus Aufträgen und Wareneingängen nach Auftragsfilter.
    /// </summary>
    public class StammdatenSbisZSammeldruckTests
    {
        /// <summary>
        /// Shortens Filterkriterium.FilterkriteriumFuer so each criterion fits on one line, adding
        /// no logic of its own.
        /// </summary>
        private static Filterkriterium _Kriterium(Filtertyp typ, Operator op, string feld, object wert)
        {
            return Filterkriterium.FilterkriteriumFuer(typ, op, feld, wert);
        }

        [Fact]
        public void Sammeldruckartikel_je_Artikel_und_Ausfuehrung_einmal_nach_Filter()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.agru (agru_mandant, agru_key_agru) VALUES (1, 100), (1, 200), (2, 300)");
            TestDatenbank.Fuehre("INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus) VALUES (1, 100, 1), (1, 100, 2), (1, 200, 1), (2, 300, 1)");
            // Variant (100,1) has two stock rows with different position references, so the empty
            // filter must still yield it once, and the mandant 2 row must not appear.
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_key_agru, abes_key_aaus, abes_pos_ref, abes_key_fili) VALUES (1, 100, 1, 1, 10), (1, 100, 1, 2, 10), (1, 100, 2, 1, 11), (1, 200, 1, 1, 10), (2, 300, 1, 1, 10)");
            var mapper = new SammeldruckArtikelMapper();

            var alle = mapper.HoleAlleFuerArtikelFilter(TestDatenbank.Parameter, new List<Filterkriterium>());
            // Distinct and OrderBy reduce the result to a sorted set of keys. The Count check
            // below then proves no pair came back twice: three pairs, three rows.
            Assert.Equal(new[] { (100, (byte)1), (100, (byte)2), (200, (byte)1) }, alle.Select(a => (a.KeyAgru, a.KeyAaus)).Distinct().OrderBy(a => a));
            Assert.Equal(3, alle.Count);

            // Only the stock row of (100,2) lies in branch 11, yet both variants of article group
            // 100 are expected and group 200 is not, so a matching stock row selects every variant
            // of its group.
            var filter = new List<Filterkriterium> { _Kriterium(Filtertyp.Und, Operator.Gleich, "abes_key_fili", 11) };
            Assert.Equal(new[] { (100, (byte)1), (100, (byte)2) }, mapper.HoleAlleFuerArtikelFilter(TestDatenbank.Parameter, filter).Select(a => (a.KeyAgru, a.KeyAaus)).OrderBy(a => a));
        }

        [Fact]
        public void Sammeldruck_am_Auftrag_liefert_Auftragspositionen_und_Wareneingaenge_ohne_Bestellung()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.bkop (bkop_mandant, bkop_bestnr, bkop_Auftragsnr, bkop_Auftrag_Lief) VALUES (1, 50, 'A-50', 'L-50'), (1, 60, 'A-60', 'L-60')");
            TestDatenbank.Fuehre("INSERT dbo.bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr, bpar_key_agru, bpar_key_aaus) VALUES (1, 50, 1, 100, 1), (1, 60, 1, 200, 1)");
            TestDatenbank.Fuehre("INSERT dbo.bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_key_agru, bpag_key_aaus, bpag_pos_ref, bpag_key_fili, bpag_menge, bpag_eing_menge, bpag_liefzeit) VALUES (1, 50, 1, 100, 1, 2, 10, 6, 4, '2026-04-01 00:00:00.000'), (1, 60, 1, 200, 1, 3, 10, 5, 0, '2026-09-01 00:00:00.000'), (1, 50, 1, 100, 1, 3, 11, 1, 0, '2026-04-01 00:00:00.000')");
            TestDatenbank.Fuehre("INSERT dbo.wkop (wkop_mandant, wkop_key_wkop, wkop_Lieferschein_Lief) VALUES (1, 7, 'LS-7'), (1, 8, 'LS-8')");
            TestDatenbank.Fuehre("INSERT dbo.wpar (wpar_mandant, wpar_key_wpar, wpar_key_wkop, wpar_key_agru, wpar_key_aaus) VALUES (1, 1, 8, 300, 2)");
            TestDatenbank.Fuehre("INSERT dbo.wpag (wpag_mandant, wpag_key_wpag, wpag_key_wkop, wpag_key_wpar, wpag_bestnr, wpag_lfd_nr, wpag_pos_ref, wpag_key_fili, wpag_menge) VALUES (1, 70, 7, 1, 50, 1, 2, 10, 4), (1, 80, 8, 1, 0, 1, 5, 10, 9), (1, 81, 8, 1, -1, 1, 5, 11, 2)");
            var mapper = new SammeldruckAuftragMapper();

            // The criterion keeps the abes_key_fili name here too. With branch 10, the two
            // branch-11 rows (order 50 reference 3 and receipt 81) drop out, leaving one row per
            // article group.
            var filiale10 = mapper.HoleAlleFuerAuftragsfilter(TestDatenbank.Parameter, new List<Filterkriterium> { _Kriterium(Filtertyp.Und, Operator.Gleich, "abes_key_fili", 10) })
                .OrderBy(a => a.KeyAgru).ToList();
            Assert.Equal(new[] { 100, 200, 300 }, filiale10.Select(a => a.KeyAgru));
            SammeldruckArtikel mitEingang = filiale10[0];
            Assert.Equal(((byte)1, (byte)2, 10, 6m, 4m, 4, "LS-7", 50, (short)1, 7, 70), (mitEingang.KeyAaus, mitEingang.PosRef, mitEingang.KeyFili, mitEingang.BpagMenge, mitEingang.BpagEingMenge, mitEingang.WpagMenge, mitEingang.Lieferschein, mitEingang.BestNr, mitEingang.LfdNr, mitEingang.KeyWkop, mitEingang.KeyWpag));
            // Order 60 has no receipt, so its row stays, with receipt quantity 0 and a null
            // delivery note.
            Assert.Equal((0, (string)null), (filiale10[1].WpagMenge, filiale10[1].Lieferschein));
            SammeldruckArtikel ohneBestellung = filiale10[2];
            // Receipt 80 stands alone: variant and reference come from the receipt, while order
            // quantity and order number are 0.
            Assert.Equal(((byte)2, (byte)5, 0m, 9, "LS-8", 0, 80), (ohneBestellung.KeyAaus, ohneBestellung.PosRef, ohneBestellung.BpagMenge, ohneBestellung.WpagMenge, ohneBestellung.Lieferschein, ohneBestellung.BestNr, ohneBestellung.KeyWpag));

            var auftrag = new Filterkriterium
            {
                Filtertyp = Filtertyp.Und,
                FilterListe = new List<Filterkriterium>
                {
                    _Kriterium(Filtertyp.Oder, Operator.Like, "bkop_Auftragsnr", "A-6%"),
                    _Kriterium(Filtertyp.Oder, Operator.Like, "bkop_Auftrag_Lief", "A-6%"),
                    _Kriterium(Filtertyp.Oder, Operator.Like, "wkop_Lieferschein_Lief", "A-6%")
                }
            };
            // The outer AND wraps three OR criteria. Only order 60's number matches 'A-6%' and no
            // delivery note does, so group 200 alone remains.
            Assert.Equal(200, mapper.HoleAlleFuerAuftragsfilter(TestDatenbank.Parameter, new List<Filterkriterium> { auftrag }).Single().KeyAgru);

            var lieferdatum = new List<Filterkriterium> { _Kriterium(Filtertyp.Und, Operator.KleinerGleich, "bpag_liefzeit", new DateTime(2026, 5, 1)) };
            // Only order 50's lines fall on or before the cutoff. Order 60 is later, and the
            // receipt-only rows have no order line, so they drop out too.
            Assert.Equal(new[] { (100, 10), (100, 11) }, mapper.HoleAlleFuerAuftragsfilter(TestDatenbank.Parameter, lieferdatum).Select(a => (a.KeyAgru, a.KeyFili)).OrderBy(a => a));
        }
    }
}
