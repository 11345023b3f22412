using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class GutaGrundeinstellungMapperTests
    {
        [Fact]
        public void Gutscheinarten_speichern_und_naechstes_freies_Kennzeichen_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new GutaMapper();
            foreach (var (key, nummer) in new[] { (1, "1"), (2, "2"), (3, "5"), (4, "AB") })
            {
                mapper.Speichere(TestDatenbank.Parameter, new Guta { guta_mandant = 1, guta_key_guta = key, guta_nummer = nummer, guta_bez = "Art " + nummer, guta_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));

            Guta zweite = mapper.HoleAlle(TestDatenbank.Parameter).Single(g => g.guta_key_guta == 2);
            Assert.Equal(("2", "Art 2", (byte)1), (zweite.guta_nummer, zweite.guta_bez, zweite.guta_mandant));
            zweite.guta_nummer = "3";
            mapper.Speichere(TestDatenbank.Parameter, zweite);
            Assert.Null(mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));

            mapper.Loesche(TestDatenbank.Parameter, zweite);
            Assert.Equal(new[] { "1", "5", "AB" }, mapper.HoleAlle(TestDatenbank.Parameter).Select(g => g.guta_nummer).OrderBy(n => n));
        }

        [Fact]
        public void Grundeinstellung_prueft_Transferkonto_und_ruft_Verteilung_der_Dispos_auf()
        {
            TestDatenbank.Neue();
            var mapper = new GrundeinstellungMapper();
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_m_transfer) VALUES (1, 0), (2, 3)");
            Assert.False(mapper.ArtikelSindImTransferkonto(TestDatenbank.Parameter));
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_m_transfer) VALUES (1, 2)");
            Assert.True(mapper.ArtikelSindImTransferkonto(TestDatenbank.Parameter));

            mapper.VerschiebeDisposVonFiliale0(TestDatenbank.Parameter);
            var aufruf = TestDatenbank.Lies("SELECT prozedur, parameter FROM __prozeduraufrufe").Single();
            Assert.Equal(("SWR_Verteile_Dispos_von_Filiale0", "@Mandant=1; @Editor=7"), ((string)aufruf["prozedur"], (string)aufruf["parameter"]));
        }
    }
}
