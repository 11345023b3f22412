/*
 * Checks that IszuMapper stores the user name and password of shop access data in a form other
 * than plain text and decrypts them when reading. A null password is kept as null. Changes,
 * deletes by filter and single deletes are checked afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class IszuMapperTests
    {
        [Fact]
        public void Zugangsdaten_verschluesselt_gespeichert_und_entschluesselt_gelesen()
        {
            TestDatenbank.Neue();
            var mapper = new IszuMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Iszu { iszu_id = 1, iszu_benutzer = "shop-user", iszu_passwort = "geheim!", iszu_url1 = "https://a.example", Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Iszu { iszu_id = 2, iszu_benutzer = "zweiter", iszu_passwort = null, Status = ElementStatus.Neu });

            var gespeichert = TestDatenbank.Lies("SELECT iszu_benutzer, iszu_passwort FROM dbo.iszu WHERE iszu_id = 1").Single();
            // The raw column values must differ from what was entered, so plain text in the table
            // would fail here.
            Assert.NotEqual("shop-user", gespeichert["iszu_benutzer"]);
            Assert.NotEqual("geheim!", gespeichert["iszu_passwort"]);

            var alle = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(i => i.iszu_id).ToList();
            // Values read back equal the original entries, and a null password and unset URL come
            // back as null.
            Assert.Equal(new[] { (1, "shop-user", "geheim!", "https://a.example"), (2, "zweiter", (string)null, (string)null) }, alle.Select(i => (i.iszu_id, i.iszu_benutzer, i.iszu_passwort, i.iszu_url1)));

            var erste = alle[0];
            erste.iszu_passwort = "neu";
            erste.iszu_url2 = "https://b.example";
            mapper.Speichere(TestDatenbank.Parameter, erste);
            // Deletes only record 2, so the next read must return the changed record 1 alone.
            mapper.LoescheFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "iszu_id", 2) });
            Iszu gelesen = mapper.HoleAlle(TestDatenbank.Parameter).Single();
            // The new password must also survive being stored encrypted and read back.
            Assert.Equal(("shop-user", "neu", "https://b.example"), (gelesen.iszu_benutzer, gelesen.iszu_passwort, gelesen.iszu_url2));
            mapper.Loesche(TestDatenbank.Parameter, gelesen);
            Assert.Empty(mapper.HoleAlle(TestDatenbank.Parameter));
        }
    }
}
