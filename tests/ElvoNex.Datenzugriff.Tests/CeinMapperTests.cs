/*
 * Tests CeinMapper against the shared test database, so TestDatenbank.Neue must run before
 * anything is saved. Branches are saved first because the mapper resolves branch names for
 * settings and lists the branches a user still lacks. Settings are then saved, read, changed and
 * deleted, and that list is checked before and after the deletion.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class CeinMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        /// <summary>
        /// Builds a new setting for mandant 1, user 7 and form "HomeControl" in category
        /// "Filialen". lfdNr also sets the display order, and Status Neu marks the row as new.
        /// </summary>
        internal static Cein _Einstellung(string konstante, byte lfdNr, string inhalt)
        {
            return new Cein { cein_mandant = 1, cein_userid = 7, cein_formular = "HomeControl", cein_konstante = konstante, cein_lfdnr = lfdNr, cein_kategorie = "Filialen", cein_reihenfolge = lfdNr, cein_aktiv = true, cein_inhalt = inhalt, cein_editor = 7, cein_editdat = DateTime.Today, Status = ElementStatus.Neu };
        }

        [Fact]
        public void Kacheleinstellungen_pflegen_mit_Filialtext_und_fehlende_Filialen_ermitteln()
        {
            TestDatenbank.Neue();
            var filialen = new FiliMapper();
            foreach (var (key, nummer, kurz) in new[] { (0, 0m, "Zentrale"), (1, 10m, "Kiel"), (2, 20m, "Lübeck"), (3, 30m, "Hamburg") })
            {
                filialen.Speichere(P, new Fili { fili_mandant = 1, fili_key_fili = key, fili_fili = nummer, fili_kurz = kurz, fili_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            // Soft-deletes branch 3 through fili_deldat, so it must not show up among the missing
            // branches below.
            TestDatenbank.Fuehre("UPDATE dbo.fili SET fili_deldat = GETDATE() WHERE fili_key_fili = 3");
            var mapper = new CeinMapper();
            mapper.Speichere(P, _Einstellung("HomeKachelUmsatzGesternFiliale", 1, "1-10"));
            mapper.Speichere(P, _Einstellung("HomeKachelWetter", 1, "Kiel"));

            // Ordering by konstante puts the UmsatzGesternFiliale setting first and the Wetter
            // setting second.
            var alle = mapper.HoleAlle(P).OrderBy(c => c.cein_konstante).ToList();
            // Content "1-10" refers to branch key 1 with number 10 and gets "Kiel" as its display
            // text; the weather setting stores a plain name and gets none.
            Assert.Equal(new[] { ("1-10", "Kiel"), ("Kiel", "") }, alle.Select(c => (c.cein_inhalt, c.ZusatzAnzeigetext)));
            Assert.Equal(("Filialen", 1, true), (alle[0].cein_kategorie, alle[0].cein_reihenfolge, alle[0].cein_aktiv));

            // User 7 already has branch 1, and branch 0 and deleted branch 3 are not offered, so
            // only branch 2 remains, as content "2-20" with the user's mandant, id, form and
            // constant filled in.
            Cein fehlend = mapper.HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(P, 7).Single();
            Assert.Equal(((byte)1, (short)7, "HomeControl", "HomeKachelUmsatzGesternFiliale", "2-20", "Lübeck"), (fehlend.cein_mandant, fehlend.cein_userid, fehlend.cein_formular, fehlend.cein_konstante, fehlend.cein_inhalt, fehlend.ZusatzAnzeigetext));
            // The check is per user: user 8 has no settings, so branches 1 and 2 both come back.
            Assert.Equal(2, mapper.HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(P, 8).Count);

            alle[1].cein_aktiv = false;
            alle[1].cein_konfiguration = "{ }";
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            Cein rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("HomeKachelWetter", false, "{ }"), (rest.cein_konstante, rest.cein_aktiv, rest.cein_konfiguration));
            // With the branch 1 setting deleted, user 7 again lacks both branches 1 and 2.
            Assert.Equal(2, mapper.HoleEinstellungenFuerHomeKachelUmsatzGesternFiliale(P, 7).Count);
        }
    }
}
