/*
 * Checks KompatiblerAuftragMapper on hand-written order headers, order positions and lookup rows.
 * It loads the open orders of one supplier with totals for quantity, EK and VK value and with
 * texts joined from the lookup tables. It also runs a text search with a result cap within that
 * supplier's orders.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KompatiblerAuftragMapperTests
    {
        [Fact]
        public void Offene_Auftraege_des_Lieferanten_mit_Summen_laden_und_suchen()
        {
            TestDatenbank.Neue();
            // Supplier 5 has orders 100, 101 and 102. Order 102 has bkop_statusWE 1 and order 103
            // belongs to supplier 6; neither appears in the expected results.
            TestDatenbank.Fuehre(@"INSERT dbo.bkop (bkop_mandant, bkop_bestnr, bkop_key_lief, bkop_Auftragsnr, bkop_Auftrag_Lief, bkop_memo, bkop_beig, bkop_editdat, bkop_vk_update, bkop_key_fili_Lieferort, bkop_key_vert, bkop_key_saison, bkop_filialauftrag, bkop_vorl_auftrag, bkop_statusWE) VALUES
                (1, 100, 5, 'A100', 'L-77', 'Frühjahr', 'B1', '2026-03-02 00:00:00.000', 1, 1, 4, 3, 0, 1, 0),
                (1, 101, 5, 'B200', 'A1-X', NULL, NULL, '2026-03-05 00:00:00.000', 0, NULL, 0, NULL, 1, 0, 0),
                (1, 102, 5, 'A102', NULL, NULL, NULL, '2026-03-06 00:00:00.000', 0, NULL, 0, NULL, 0, 0, 1),
                (1, 103, 6, 'A103', NULL, NULL, NULL, '2026-03-07 00:00:00.000', 0, NULL, 0, NULL, 0, 0, 0)");
            TestDatenbank.Fuehre("INSERT dbo.bpar (bpar_mandant, bpar_bestnr, bpar_lfd_nr) VALUES (1, 100, 1), (1, 100, 2)");
            // Only order 100 has positions: quantities 2 and 3, at EK 10 and 4.5 and VK 25 and
            // 9.99.
            TestDatenbank.Fuehre("INSERT dbo.bpag (bpag_mandant, bpag_bestnr, bpag_lfd_nr, bpag_menge, bpag_ek, bpag_vk_soll_brutto) VALUES (1, 100, 1, 2, 10, 25), (1, 100, 2, 3, 4.5, 9.99)");
            TestDatenbank.Fuehre("INSERT dbo.sais (sais_mandant, sais_key_saison, sais_bez) VALUES (1, 3, 'Sommer')");
            TestDatenbank.Fuehre("INSERT dbo.beig (beig_mandant, beig_eigenschaft, beig_bez) VALUES (1, 'B1', 'Vororder')");
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 1, 11, 'Kiel')");
            var mapper = new KompatiblerAuftragMapper();

            var auftraege = mapper.LadeKompatibleAuftraegeFuerEinenLieferanten(TestDatenbank.Parameter, 5);
            // Order 101 is expected before order 100.
            Assert.Equal(new[] { 101, 100 }, auftraege.Select(a => a.bkop_bestnr));
            KompatiblerAuftrag a100 = auftraege[1];
            // Totals: quantity 2 + 3 = 5, EK 2*10 + 3*4.5 = 33.5, VK 2*25 + 3*9.99 = 79.97.
            Assert.Equal(("A100", "Frühjahr", 5m, 33.5m, 79.97m), (a100.bkop_Auftragsnr, a100.bkop_memo, a100.Menge, a100.EK_Netto, a100.Vk_Wert));
            Assert.Equal(("Sommer", "Vororder", "B1", "Kiel", (int?)1, 4, (short?)3, true, false, true), (a100.sais_bez, a100.beig_bez, a100.bkop_beig, a100.fili_kurz, a100.bkop_key_fili_Lieferort, a100.bkop_key_vert, a100.bkop_key_saison, a100.bkop_vk_update, a100.bkop_filialauftrag, a100.bkop_vorl_auftrag));
            // Order 101 has no positions, so its quantity comes back as 0, and its NULL delivery
            // branch stays null.
            Assert.Equal((0m, (int?)null, true), (auftraege[0].Menge, auftraege[0].bkop_key_fili_Lieferort, auftraege[0].bkop_filialauftrag));

            // A1 matches the order number A100 of order 100 and the supplier order text A1-X of
            // order 101, so the search covers both columns; the supplier key is passed as text.
            Assert.Equal(new[] { 101, 100 }, mapper.HoleSuchergebnisFuerEinenLieferanten(TestDatenbank.Parameter, "A1", "5", 10).Select(a => a.bkop_bestnr));
            // With a cap of 1, only the first of the two orders, 101, is returned.
            Assert.Equal(new[] { 101 }, mapper.HoleSuchergebnisFuerEinenLieferanten(TestDatenbank.Parameter, "A1", "5", 1).Select(a => a.bkop_bestnr));
            Assert.Equal(new[] { 100 }, mapper.HoleSuchergebnisFuerEinenLieferanten(TestDatenbank.Parameter, "L-7", "5", 10).Select(a => a.bkop_bestnr));
            // A103 exists but belongs to supplier 6, so the search stays within the supplier it is
            // given.
            Assert.Empty(mapper.HoleSuchergebnisFuerEinenLieferanten(TestDatenbank.Parameter, "A103", "5", 10));
        }
    }
}
