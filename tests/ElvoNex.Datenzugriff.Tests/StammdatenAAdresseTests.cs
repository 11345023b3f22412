/*
 * Tests the address mapper together with the salutation (Anre) and address-type (Anar) lookups,
 * including joined descriptions, distinct places and the first address type of a key. Each test
 * resets the database, seeds rows through mappers or raw SQL, and checks insert, update, delete
 * and these special queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class StammdatenAAdresseTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        internal static Adre NeueAdresse(int key, short ansart, string name, string plz, string ort)
        {
            return new Adre { adre_typ = 1, adre_key_adre = key, adre_ansart = ansart, adre_mandant = 1, adre_land = "D", adre_anre = 2, adre_name1 = name, adre_plz = plz, adre_ort = ort, adre_email = name + "@x.de", adre_kategorie = 3, Status = ElementStatus.Neu };
        }

        [Fact]
        public void Adre_speichern_lesen_mit_Bezeichnungen_Orte_und_erste_Anschriftsart()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT INTO dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'D', 'Deutschland')");
            new AnreMapper().Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", anre_brief = "Sehr geehrte Frau", Status = ElementStatus.Neu });
            new AnarMapper().Speichere(P, new Anar { anar_mandant = 1, anar_ansart = 2, anar_bez = "Lieferanschrift", anar_aenderbar = true, Status = ElementStatus.Neu });
            var mapper = new AdreMapper();
            mapper.SpeichereListe(P, new List<Adre> { NeueAdresse(10, 3, "Berta", "24103", "Kiel"), NeueAdresse(10, 2, "Anna", "24103", "Altenholz"), NeueAdresse(11, 1, "Carl", "20095", "Hamburg") });

            List<Adre> alle = mapper.HoleAlle(P).OrderBy(a => a.adre_key_adre).ThenBy(a => a.adre_ansart).ToList();
            Assert.Equal(3, alle.Count);
            // NeueAdresse never sets adre_editor, yet 7 is expected, and adre_editdat must lie
            // within the last minute, so saving stamps both.
            Assert.Equal(("Anna", "Anna@x.de", 2m, (byte)3, (short)7), (alle[0].adre_name1, alle[0].adre_email, alle[0].adre_anre, alle[0].adre_kategorie, alle[0].adre_editor));
            Assert.True(alle[0].adre_editdat > DateTime.Now.AddMinutes(-1));
            // Key 10 holds address types 3 and 2, so the lowest, 2, is expected; a key with no
            // addresses gives 0.
            Assert.Equal((short)2, mapper.ErmittleErsteAnsartFuer(P, 10));
            Assert.Equal((short)0, mapper.ErmittleErsteAnsartFuer(P, 99));
            // One entry per postcode in postcode order: 24103 is shared by Kiel and Altenholz, and
            // Altenholz is the one expected.
            Assert.Equal(new[] { ("20095", "Hamburg"), ("24103", "Altenholz") }, mapper.HoleAlleOrte(P).Select(a => (a.adre_plz, a.adre_ort)));

            // Only Anna has address type 2; her row also carries the country, salutation and
            // address-type descriptions seeded above.
            Adre mitBezeichnung = mapper.HoleAlleMitBezeichnungFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "adre_ansart", (short)2) }).Single();
            Assert.Equal(("Deutschland", "Frau", "Lieferanschrift", "Anna"), (mitBezeichnung.land_bez, mitBezeichnung.anre_kurz, mitBezeichnung.anar_bez, mitBezeichnung.adre_name1));

            alle[2].adre_ort = "Altona";
            alle[2].Status = ElementStatus.Geaendert;
            mapper.Speichere(P, alle[2]);
            mapper.Loesche(P, alle[0]);
            alle = mapper.HoleAlle(P).OrderBy(a => a.adre_key_adre).ToList();
            // After Carl's place becomes Altona and Anna is deleted, key 10 keeps Berta in Kiel
            // and key 11 shows Altona.
            Assert.Equal(new[] { "Kiel", "Altona" }, alle.Select(a => a.adre_ort));
            Assert.Equal(2, mapper.HoleKurzliste(P).Count);
        }

        [Fact]
        public void Anre_und_Anar_speichern_aendern_loeschen_und_Schluessel_fuer_Anreden()
        {
            TestDatenbank.Neue();
            var anre = new AnreMapper();
            anre.Speichere(P, new Anre { anre_anre = 1, anre_mandant = 1, anre_kurz = "Herr", anre_kopf = "Herrn", Status = ElementStatus.Neu });
            anre.Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", anre_importtyp = 4, Status = ElementStatus.Neu });
            anre.Speichere(P, new Anre { anre_anre = 3, anre_mandant = 1, anre_kurz = "O'Neil", Status = ElementStatus.Neu });

            // The input is a comma-separated list of SQL-style literals, including an N prefix and
            // a doubled quote for O'Neil; the unmatched 'Dr.' adds nothing.
            Assert.Equal(new[] { 2m, 3m }, anre.ErmittleSchluesselFuerAnrede(P, "'Frau', N'O''Neil', 'Dr.'").Select(a => a.anre_anre).OrderBy(a => a));
            // A bare unquoted name also matches, while a blank string returns no keys.
            Assert.Equal(new[] { 1m }, anre.ErmittleSchluesselFuerAnrede(P, "Herr").Select(a => a.anre_anre));
            Assert.Empty(anre.ErmittleSchluesselFuerAnrede(P, " "));

            Anre frau = anre.HoleAlle(P).Single(a => a.anre_anre == 2);
            Assert.Equal((byte?)4, frau.anre_importtyp);
            frau.anre_brief = "Liebe";
            anre.Speichere(P, frau);
            anre.Loesche(P, anre.HoleAlle(P).Single(a => a.anre_anre == 1));
            Assert.Equal(new[] { "Liebe", null }, anre.HoleAlle(P).OrderBy(a => a.anre_anre).Select(a => a.anre_brief));
            // The column name is written in different case and matched with LIKE 'O%', which
            // removes O'Neil and leaves only Frau.
            anre.LoescheFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "anre_Kurz", "O%") });
            Assert.Single(anre.HoleAlle(P));

            var anar = new AnarMapper();
            anar.Speichere(P, new Anar { anar_mandant = 1, anar_ansart = 1, anar_bez = "Rechnung", anar_kategorie = 2, Status = ElementStatus.Neu });
            // Address type 0 is rejected with an error, so only the Rechnung row is stored.
            anar.Speichere(P, new Anar { anar_mandant = 1, anar_ansart = 0, anar_bez = "ohne", Status = ElementStatus.Neu });
            Assert.True(anar.AktuelleFehlermeldungen.HatFehler());
            Anar gelesen = anar.HoleAlle(P).Single();
            // anar_aenderbar left unset reads back as null; an explicit false saved next is read
            // back as false.
            Assert.Equal(("Rechnung", (bool?)null, (byte)2), (gelesen.anar_bez, gelesen.anar_aenderbar, gelesen.anar_kategorie));
            gelesen.anar_aenderbar = false;
            anar.Speichere(P, gelesen);
            Assert.Equal(false, anar.HoleAlle(P).Single().anar_aenderbar);
            anar.Loesche(P, gelesen);
            Assert.Empty(anar.HoleAlle(P));
        }
    }
}
