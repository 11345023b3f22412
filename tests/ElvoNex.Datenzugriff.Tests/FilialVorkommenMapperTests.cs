/*
 * Checks that FilialVorkommenMapper.Ermittle counts and sums the rows that refer to one branch
 * across stock, selection, booking, voucher, inventory, till, staff and return tables. The test
 * fills each table with rows for branch 5 of client 1, plus rows that must not count, and then
 * checks one value per table and type pair.
 */
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class FilialVorkommenMapperTests
    {
        [Fact]
        public void Vorkommen_einer_Filiale_in_Bestand_Belegen_Kassen_Personal_Inventur_und_Retouren()
        {
            // Each test starts from a fresh database, so the sums below come only from the rows
            // inserted here.
            TestDatenbank.Neue();
            // The branch 6 row (99) must be left out, so FiliBestand is 10 + 4 + 0 = 14; the other
            // abes columns add up the same way (transfer 2, loan 1, reserved 0 + 2, dispo 3).
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_key_fili, abes_m_bestand, abes_m_transfer, abes_m_leihgabe, abes_m_reserviert, abes_m_dispo) VALUES (1, 5, 10, 2, 1, 0, 3), (1, 5, 4, 0, 0, 2, 0), (1, 5, 0, 0, 0, 0, 0), (1, 6, 99, 0, 0, 0, 0)");
            // FiliAuswahlen is expected to be 3, so only the row with awal_offen = 1 counts, not
            // the row with 8.
            TestDatenbank.Fuehre("INSERT dbo.awal (awal_mandant, awal_key_fili, awal_menge, awal_offen) VALUES (1, 5, 3, 1), (1, 5, 8, 0)");
            TestDatenbank.Fuehre("INSERT dbo.bebw (bebw_mandant, bebw_key_fili, bebw_menge) VALUES (1, 5, 7)");
            // Booking type 'B' gives the bebw Bkor value of 2, and type 'D' gives the bpag Bkor
            // value of 9.
            TestDatenbank.Fuehre("INSERT dbo.bkor (bkor_mandant, bkor_key_fili, bkor_menge, bkor_bestandsart) VALUES (1, 5, 2, 'B'), (1, 5, 9, 'D')");
            // Two of the three blgk rows have status 0, which matches the expected FiliBelege
            // count of 2.
            TestDatenbank.Fuehre("INSERT dbo.blgk (blgk_mandant, blgk_key_fili, blgk_status) VALUES (1, 5, 0), (1, 5, 0), (1, 5, 1)");
            // The expected bpag value is 6, which is 10 ordered minus 4 received.
            TestDatenbank.Fuehre("INSERT dbo.bpag (bpag_mandant, bpag_key_fili, bpag_menge, bpag_eing_menge) VALUES (1, 5, 10, 4)");
            TestDatenbank.Fuehre("INSERT dbo.isti (isti_mandant, isti_key_isti, isti_status) VALUES (1, 1, 1)");
            TestDatenbank.Fuehre("INSERT dbo.iber (iber_mandant, iber_key_iber, iber_key_isti, iber_status) VALUES (1, 1, 1, 1), (1, 2, 1, 0)");
            TestDatenbank.Fuehre("INSERT dbo.ifil (ifil_mandant, ifil_key_isti, ifil_key_iber, ifil_key_fili) VALUES (1, 1, 1, 5), (1, 1, 2, 5)");
            TestDatenbank.Fuehre("INSERT dbo.kass (kass_mandant, kass_key_fili, kass_aktiv) VALUES (1, 5, 1), (1, 5, 0)");
            // The row with a delete date is left out, so FiliPersonal is 2.
            TestDatenbank.Fuehre("INSERT dbo.pers (pers_mandant, pers_key_fili, pers_deldat, pers_deleditor) VALUES (1, 5, NULL, NULL), (1, 5, NULL, NULL), (1, 5, '2026-01-01', 1)");
            TestDatenbank.Fuehre("INSERT dbo.retk (retk_mandant, retk_key_retk, retk_key_fili, retk_statusRe) VALUES (1, 1, 5, 2), (1, 2, 5, 5)");

            var vorkommen = new FilialVorkommenMapper().Ermittle(TestDatenbank.Parameter, 5);

            // Single also checks that each table and type pair occurs exactly once in the result.
            decimal Wert(string tabelle, string typ) => vorkommen.Single(v => v.Tabelle == tabelle && v.Typ == typ).Wert;
            Assert.Equal((14m, 2m, 1m, 2m, 3m), (Wert("abes", "FiliBestand"), Wert("abes", "FiliTransfer"), Wert("abes", "FiliLeihgabe"), Wert("abes", "FiliReservierung"), Wert("abes", "FiliDispo")));
            Assert.Equal((3m, 14m, 7m, 2m), (Wert("awal", "FiliAuswahlen"), Wert("bebw", "Abes"), Wert("bebw", "Bebw"), Wert("bebw", "Bkor")));
            Assert.Equal((2m, 3m, 6m, 9m), (Wert("blgk", "FiliBelege"), Wert("bpag", "Abes"), Wert("bpag", "Bpag"), Wert("bpag", "Bkor")));
            Assert.Equal((1m, 1m, 2m, 1m), (Wert("ifil", "FiliInventur"), Wert("kass", "FiliKassen"), Wert("pers", "FiliPersonal"), Wert("retk", "FiliRetouren")));
            // The 17 entries are 5 from abes, 3 each from bebw and bpag, and one each from awal,
            // blgk, ifil, kass, pers and retk.
            Assert.Equal(17, vorkommen.Count);
        }
    }
}
