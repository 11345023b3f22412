/*
 * Tests the supplier customer-number mapper, which stores the customer number a supplier uses for
 * one filiale. HoleFilialenFuerLieferant lists the filialen of the parameter's mandant, apart from
 * the one with key 0. Each entry has the supplier's number where one exists and null otherwise,
 * plus the filiale number and short name from fili. A second test removes the fili table and
 * expects an empty list instead of an exception.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class LfknMapperTests
    {
        [Fact]
        public void Kundennummern_beim_Lieferanten_je_Filiale_speichern_und_fuer_alle_Filialen_lesen()
        {
            TestDatenbank.Neue();
            // Key 0 (Zentrale) is seeded but does not appear in the supplier's list below.
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 0, 0, 'Zentrale'), (1, 1, 11, 'Kiel'), (1, 2, 12, 'Lübeck')");
            var mapper = new LfknMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Lfkn { lfkn_mandant = 1, lfkn_key_lief = 5, lfkn_key_fili = 1, lfkn_kundennummer = "K-100", lfkn_editdat = DateTime.Today, lfkn_anlagedatum = new DateTime(2026, 1, 5), Status = ElementStatus.Neu });
            // Supplier 6's number at filiale 2 must not appear in supplier 5's entry for that
            // filiale.
            mapper.Speichere(TestDatenbank.Parameter, new Lfkn { lfkn_mandant = 1, lfkn_key_lief = 6, lfkn_key_fili = 2, lfkn_kundennummer = "X-1", lfkn_editdat = DateTime.Today, Status = ElementStatus.Neu });

            var filialen = mapper.HoleFilialenFuerLieferant(TestDatenbank.Parameter, 5).OrderBy(f => f.lfkn_key_fili).ToList();
            // Filiale 2 has no number for supplier 5, so its customer number is null. Both filiale
            // numbers come from fili_fili.
            Assert.Equal(new[] { (5, 1, "K-100", 11m, "Kiel"), (5, 2, (string)null, 12m, "Lübeck") },
                filialen.Select(f => (f.lfkn_key_lief, f.lfkn_key_fili, f.lfkn_kundennummer, f.lfkn_filialnummer, f.lfkn_filialbezeichnung)));
            Assert.Equal(new DateTime(2026, 1, 5), filialen[0].lfkn_anlagedatum);
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (2, 3, 21, 'Oslo')");
            // With mandant 2 only the Oslo filiale is listed. Supplier 5 has no number there, but
            // the filiale still appears.
            Assert.Equal("Oslo", mapper.HoleFilialenFuerLieferant(new ServerParameter { Mandant = 2, UserId = "test" }, 5).Single().lfkn_filialbezeichnung);

            Lfkn kiel = mapper.HoleAlle(TestDatenbank.Parameter).Single(l => l.lfkn_key_lief == 5);
            kiel.lfkn_kundennummer = "K-200";
            mapper.Speichere(TestDatenbank.Parameter, kiel);
            mapper.Loesche(TestDatenbank.Parameter, mapper.HoleAlle(TestDatenbank.Parameter).Single(l => l.lfkn_key_lief == 6));
            Assert.Equal("K-200", mapper.HoleAlle(TestDatenbank.Parameter).Single().lfkn_kundennummer);
        }

        [Fact]
        public void Filialen_des_Lieferanten_sind_leer_wenn_die_Abfrage_scheitert()
        {
            TestDatenbank.Neue();
            // Removing the table makes the query fail. The mapper is expected to return an empty
            // list rather than throw.
            TestDatenbank.Fuehre("DROP TABLE dbo.fili");

            Assert.Empty(new LfknMapper().HoleFilialenFuerLieferant(TestDatenbank.Parameter, 5));
        }
    }
}
