using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class ServMapperTests
    {
        [Fact]
        public void Services_speichern_und_naechstes_freies_Kennzeichen_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new ServMapper();
            foreach (var (key, kennzeichen) in new[] { (1, "1"), (2, "2"), (3, "5"), (4, "AB") })
            {
                mapper.Speichere(TestDatenbank.Parameter, new Serv { serv_mandant = 1, serv_key_serv = key, serv_serv = kennzeichen, serv_bez = "Service " + kennzeichen, serv_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);

            Assert.Equal("3", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));

            Serv zweiter = mapper.HoleAlle(TestDatenbank.Parameter).Single(s => s.serv_key_serv == 2);
            zweiter.serv_serv = "3";
            mapper.Speichere(TestDatenbank.Parameter, zweiter);
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));

            mapper.Loesche(TestDatenbank.Parameter, zweiter);
            Assert.Equal(new[] { "1", "5", "AB" }, mapper.HoleAlle(TestDatenbank.Parameter).Select(s => s.serv_serv).OrderBy(s => s));
        }
    }
}
