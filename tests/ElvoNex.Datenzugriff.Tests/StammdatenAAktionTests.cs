/*
 * Tests the action mapper: ErzeugeNeueAktion gives new actions ascending numbers, and the actions
 * are read, renamed and deleted, with numbering continuing after a deletion. NeueAktion builds an
 * unsaved action for tenant 1 with fixed dates and a fixed reduction.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class StammdatenAAktionTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        private static Akti NeueAktion(string bez)
        {
            return new Akti { akti_mandant = 1, akti_bez = bez, akti_ab = new DateTime(2026, 7, 1), akti_redu_art = 1, akti_redu_wert = 20m, akti_editdat = new DateTime(2026, 6, 1), akti_anlagedatum = new DateTime(2026, 6, 1), Status = ElementStatus.Neu };
        }

        [Fact]
        public void Akti_neue_Aktionen_erhalten_fortlaufende_Nummern_und_werden_gepflegt()
        {
            TestDatenbank.Neue();
            var mapper = new AktiMapper();
            Assert.Equal(1, mapper.ErzeugeNeueAktion(P, NeueAktion("Sommer")));
            Assert.Equal(2, mapper.ErzeugeNeueAktion(P, NeueAktion("Winter")));

            var aktionen = mapper.HoleAlle(P).OrderBy(a => a.akti_aktion).ToList();
            // Ordered by number, the actions keep the names given at creation, Sommer as 1 and
            // Winter as 2.
            Assert.Equal(new[] { (1, "Sommer"), (2, "Winter") }, aktionen.Select(a => (a.akti_aktion, a.akti_bez)));
            Assert.Equal((20m, new DateTime(2026, 7, 1)), (aktionen[0].akti_redu_wert, aktionen[0].akti_ab));
            Assert.Equal(2, mapper.HoleKurzliste(P).Count);

            aktionen[1].akti_bez = "Herbst";
            mapper.Speichere(P, aktionen[1]);
            mapper.Loesche(P, aktionen[0]);
            Assert.Equal("Herbst", mapper.HoleAlle(P).Single().akti_bez);
            // After action 1 is deleted, the next number is 3, one above the remaining 2, so the
            // freed 1 is not reused.
            Assert.Equal(3, mapper.ErzeugeNeueAktion(P, NeueAktion("Frühling")));
        }
    }
}
