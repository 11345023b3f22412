/*
 * Checks that GrundeinstellungMapper looks for transfer stock only within its own client. It also
 * checks that moving dispo stock from branch 0 calls the stored procedure with the client and
 * editor from the parameters, which the test database records.
 */
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class GutaGrundeinstellungMapperTests
    {
        [Fact]
        public void Grundeinstellung_prueft_Transferkonto_und_ruft_Verteilung_der_Dispos_auf()
        {
            TestDatenbank.Neue();
            var mapper = new GrundeinstellungMapper();
            // The client 2 row has transfer stock but must be ignored, and client 1 has only 0, so
            // the first check gives false.
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_m_transfer) VALUES (1, 0), (2, 3)");
            Assert.False(mapper.ArtikelSindImTransferkonto(TestDatenbank.Parameter));
            TestDatenbank.Fuehre("INSERT dbo.abes (abes_mandant, abes_m_transfer) VALUES (1, 2)");
            Assert.True(mapper.ArtikelSindImTransferkonto(TestDatenbank.Parameter));

            mapper.VerschiebeDisposVonFiliale0(TestDatenbank.Parameter);
            // The test database writes each procedure call and its parameters into
            // __prozeduraufrufe.
            var aufruf = TestDatenbank.Lies("SELECT prozedur, parameter FROM __prozeduraufrufe").Single();
            Assert.Equal(("SWR_Verteile_Dispos_von_Filiale0", "@Mandant=1; @Editor=7"), ((string)aufruf["prozedur"], (string)aufruf["parameter"]));
        }
    }
}
