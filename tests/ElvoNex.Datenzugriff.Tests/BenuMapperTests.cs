/*
 * Test BenuMapper on users and their role assignments. The tests cover the highest user id,
 * listing, a role filter, the language description joined from spra, updating, deleting a single
 * user and deleting by filter. The steps build on each other: the user saved with a deletion
 * editor and date survives every deletion and is checked last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class BenuMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        private static Benu _Benutzer(short userId, string login, string sprache)
        {
            return new Benu { benu_userid = userId, benu_recordtyp = 1, benu_login = login, benu_passwort = "x", benu_sprache = sprache, benu_name = login.ToUpperInvariant(), benu_editor = 7, benu_editdat = new DateTime(2026, 1, 5), benu_anlagedatum = new DateTime(2025, 1, 1), Status = ElementStatus.Neu };
        }

        [Fact]
        public void Benutzer_pflegen_in_Rollen_und_mit_Sprache_lesen()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.spra (spra_mandant, spra_spr, spra_bez) VALUES (1, 'DE', 'Deutsch'), (1, 'EN', 'Englisch')");
            var mapper = new BenuMapper();
            // An empty table yields 0.
            Assert.Equal(0, mapper.HoleLetzteUserId(P));
            mapper.Speichere(P, _Benutzer(3, "anna", "DE"));
            mapper.Speichere(P, _Benutzer(12, "bert", "EN"));
            Benu alt = _Benutzer(5, "carl", "DE");
            alt.benu_deleditor = 1;
            alt.benu_deldat = new DateTime(2025, 6, 1);
            mapper.Speichere(P, alt);
            // In client 1, role 1 holds users 3 and 5 and role 2 holds user 12. Client 2 also puts
            // user 12 into role 1.
            TestDatenbank.Fuehre("INSERT dbo.robe (robe_key_bero, robe_mandant, robe_userid) VALUES (1, 1, 3), (1, 1, 5), (2, 1, 12), (1, 2, 12)");

            // The highest of the ids 3, 12 and 5 is 12.
            Assert.Equal(12, mapper.HoleLetzteUserId(P));
            // All three rows count, including the one with a deletion date.
            Assert.Equal(3, mapper.HoleAlle(P).Count);
            var rolle1 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "robe_key_bero", 1) };
            // Only user 3 matches. User 5 carries a deletion date, and user 12 is in role 1 only
            // for client 2.
            Assert.Equal(new[] { "anna" }, mapper.HoleAlleInRolle(P, rolle1).Select(b => b.benu_login));
            var englisch = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "benu_sprache", "EN") };
            // The language filter returns user 12 with spra_bez filled from the spra row for EN.
            Benu bert = mapper.HoleAlleMitBezeichnungFuerFilter(P, englisch).Single();
            Assert.Equal(("bert", "Englisch", "BERT", new DateTime(2025, 1, 1)), (bert.benu_login, bert.spra_bez, bert.benu_name, bert.benu_anlagedatum));

            bert.benu_email = "bert@example.org";
            // The object read back is saved again to change its e-mail field.
            mapper.Speichere(P, bert);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.benu_userid == 3));
            Assert.Equal("bert@example.org", mapper.HoleAlle(P).Single(b => b.benu_userid == 12).benu_email);
            // Deleting by the EN language filter removes user 12. That leaves user 5, whose
            // deletion editor and date come back unchanged.
            mapper.LoescheFuerFilter(P, englisch);
            Benu rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("carl", (short?)1, (DateTime?)new DateTime(2025, 6, 1)), (rest.benu_login, rest.benu_deleditor, rest.benu_deldat));
        }
    }
}
