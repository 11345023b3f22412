/*
 * Integration tests for the mapper classes of several reference-data tables. Each test resets the
 * test database, saves new rows, reads them back and changes or deletes them, asserting on the
 * results. Both tests share the static server parameters P.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class StammdatenAKennzeichenTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        [Fact]
        public void Acod_speichern_aendern_loeschen_und_neues_Kennzeichen()
        {
            // The first assertion below relies on the table being empty after this reset, where
            // the next code is expected to be 1.
            TestDatenbank.Neue();
            var mapper = new AcodMapper();
            Assert.Equal(1, mapper.HoleNeuesKennzeichen(P));
            foreach (int code in new[] { 1, 2, 3, 7 })
            {
                mapper.Speichere(P, new Acod { acod_mandant = 1, acod_aktionscode = code, acod_bez = "Code " + code + " ", acod_editor = 7, acod_editdat = new DateTime(2026, 2, 1), Status = ElementStatus.Neu });
            }
            // With codes 1, 2, 3 and 7 stored, the expected next code is 4 rather than 8, so the
            // mapper must hand out the lowest free code.
            Assert.Equal(4, mapper.HoleNeuesKennzeichen(P));
            // The row inserted directly for mandant 2 reuses code 3. The Single lookup below fails
            // unless HoleAlle leaves this row out.
            TestDatenbank.Fuehre("INSERT dbo.acod (acod_Aktionscode, acod_Mandant, acod_bez) VALUES (3, 2, 'Fremd')");

            Acod drei = mapper.HoleAlle(P).Single(a => a.acod_aktionscode == 3);
            // The description was saved as "Code 3 " with a trailing space, so reading back "Code
            // 3" requires the trailing whitespace to be trimmed.
            Assert.Equal(("Code 3", (short)7), (drei.acod_bez, drei.acod_editor));
            drei.acod_bez = "Sommer";
            mapper.Speichere(P, drei);
            Assert.Equal("Sommer", mapper.HoleAlle(P).Single(a => a.acod_aktionscode == 3).acod_bez);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(a => a.acod_aktionscode == 2));
            // Deleting code 2 reopens that gap, so 2 becomes the lowest free code again.
            Assert.Equal(2, mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Aebe_Aeig_Aeza_Ages_speichern_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var aebe = new AebeMapper();
            aebe.Speichere(P, new Aebe { aebe_key_aebe = 1, aebe_mandant = 1, aebe_aebe = "FARBE", aebe_bez = "Farbe", Status = ElementStatus.Neu });
            // This row has key 0 and no code or description. The test expects it to be reported in
            // AktuelleFehlermeldungen and not stored, which the Single on the next read depends
            // on.
            aebe.Speichere(P, new Aebe { aebe_key_aebe = 0, aebe_mandant = 1, Status = ElementStatus.Neu });
            Assert.True(aebe.AktuelleFehlermeldungen.HatFehler());
            Aebe ebene = aebe.HoleAlle(P).Single();
            ebene.aebe_bez = "Farben";
            ebene.Status = ElementStatus.Geaendert;
            aebe.Speichere(P, ebene);
            Assert.Equal("Farben", aebe.HoleAlle(P).Single().aebe_bez);

            var aeig = new AeigMapper();
            aeig.Speichere(P, new Aeig { aeig_key_aeig = 1, aeig_mandant = 1, aeig_key_aebe = 1, aeig_aeig = "ROT", aeig_bez = "rot", Status = ElementStatus.Neu });
            aeig.Speichere(P, new Aeig { aeig_key_aeig = 2, aeig_mandant = 1, aeig_key_aebe = 1, aeig_aeig = "BLAU", aeig_bez = "blau", Status = ElementStatus.Neu });
            Aeig rot = aeig.HoleAlleFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "aeig_aeig", "ROT") }).Single();
            rot.aeig_text = "kräftig";
            aeig.Speichere(P, rot);
            aeig.Loesche(P, aeig.HoleAlle(P).Single(a => a.aeig_key_aeig == 2));
            Assert.Equal("kräftig", aeig.HoleAlle(P).Single().aeig_text);

            var aeza = new AezaMapper();
            aeza.Speichere(P, new Aeza { aeza_key_aaus = 1, aeza_key_agru = 10, aeza_mandant = 1, aeza_key_aebe = 1, aeza_key_aeig = 1, aeza_editdat = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });
            Aeza zuordnung = aeza.HoleAlle(P).Single();
            zuordnung.aeza_key_aeig = 2;
            aeza.Speichere(P, zuordnung);
            Assert.Equal(2, aeza.HoleAlle(P).Single().aeza_key_aeig);
            // Deleting through a filter on aeza_key_agru = 10 must remove the only row, which was
            // stored with that group key.
            aeza.LoescheFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "aeza_key_agru", 10) });
            Assert.Empty(aeza.HoleAlle(P));

            var ages = new AgesMapper();
            ages.Speichere(P, new Ages { ages_mandant = 1, ages_geschlecht = 1, ages_bez = "Damen", Status = ElementStatus.Neu });
            // Mandant 0 is expected to be rejected, so only the "Damen" row remains.
            ages.Speichere(P, new Ages { ages_mandant = 0, ages_geschlecht = 2, ages_bez = "Herren", Status = ElementStatus.Neu });
            Assert.True(ages.AktuelleFehlermeldungen.HatFehler());
            Ages damen = ages.HoleAlle(P).Single();
            damen.ages_bez = "Frauen";
            ages.Speichere(P, damen);
            // If HoleKurzliste does not return exactly one entry, the comparison is made against
            // null and the assertion fails.
            Assert.Equal("Frauen", ages.HoleKurzliste(P).Count == 1 ? ages.HoleAlle(P).Single().ages_bez : null);
            ages.Loesche(P, damen);
            Assert.Empty(ages.HoleAlle(P));
        }
    }
}
