/*
 * Tests the mappers for customer categories and their links to customers, and for extra customer
 * texts and customer assignments. Each test begins with TestDatenbank.Neue(), saves entities
 * through the mappers and checks the results with reads. The category test shows that
 * HoleAlleVerwendeten returns only categories linked to an existing customer. It also shows that
 * EingefuegterSchluessel reports the last inserted key and is null after an update. The second
 * test covers update, delete by entity and delete by filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Kundenkategorien (kdat, kdza), Kundenzusatztexte (kdte, kdzt) und Kundenzuordnungen (kdzk).
    /// </summary>
    public class KundenzusatzMapperTests
    {
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        [Fact]
        public void Kategorien_und_ihre_Zuordnung_zu_Kunden_lesen()
        {
            TestDatenbank.Neue();
            // Only customers 10 and 11 exist. The link from customer 12 to category 3 below has no
            // customer row.
            TestDatenbank.Fuehre("INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kund) VALUES (1, 10, 100), (1, 11, 101)");
            var kdat = new KdatMapper();
            foreach (var (key, bez) in new[] { (1, "Sport"), (2, "Mode"), (3, "Outdoor") })
            {
                kdat.Speichere(_Parameter, new Kdat { kdat_mandant = 1, kdat_key_kdat = key, kdat_gruppe = "G", kdat_bez = bez, kdat_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            // After the three inserts, the last inserted key is reported as a string.
            Assert.Equal("3", kdat.AktuelleFehlermeldungen.EingefuegterSchluessel);
            var kdza = new KdzaMapper();
            foreach (var (kund, kat) in new[] { (10, 1), (10, 2), (11, 2), (12, 3) })
            {
                kdza.Speichere(_Parameter, new Kdza { kdza_mandant = 1, kdza_key_kund = kund, kdza_key_kdat = kat, kdza_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }

            // Outdoor is linked only to the missing customer 12, so it does not count as used.
            // Sport and Mode are expected in that order.
            Assert.Equal(new[] { "Sport", "Mode" }, kdat.HoleAlleVerwendeten(_Parameter).Select(k => k.kdat_bez));
            Assert.Equal(new[] { 2 }, kdat.HoleAlleVerwendetenFuerKunde(_Parameter, 11).Select(k => k.kdat_key_kdat));

            kdza.Loesche(_Parameter, kdza.HoleAlle(_Parameter).Single(z => z.kdza_key_kund == 11));
            Kdza ersteZuordnung = kdza.HoleAlle(_Parameter).Single(z => z.kdza_key_kund == 10 && z.kdza_key_kdat == 1);
            ersteZuordnung.kdza_editor = 3;
            // The link was read back, so Speichere updates it and stores editor 3.
            kdza.Speichere(_Parameter, ersteZuordnung);
            Assert.Equal((short)3, kdza.HoleAlle(_Parameter).Single(z => z.kdza_key_kdat == 1).kdza_editor);
            // Customer 11's only link was deleted, so it now has no used categories.
            Assert.Empty(kdat.HoleAlleVerwendetenFuerKunde(_Parameter, 11));

            Kdat mode = kdat.HoleAlle(_Parameter).Single(k => k.kdat_key_kdat == 2);
            mode.kdat_bez = "Fashion";
            kdat.Speichere(_Parameter, mode);
            // An update reports no inserted key.
            Assert.Null(kdat.AktuelleFehlermeldungen.EingefuegterSchluessel);
            kdat.Loesche(_Parameter, kdat.HoleAlle(_Parameter).Single(k => k.kdat_key_kdat == 1));
            // Category 1 is gone. Its remaining link to customer 10 does not bring it back, so
            // only the renamed category 2 is left.
            Assert.Equal(new[] { "Fashion" }, kdat.HoleAlleVerwendeten(_Parameter).Select(k => k.kdat_bez));
        }

        [Fact]
        public void Zusatztexte_und_Zuordnungen_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var kdte = new KdteMapper();
            kdte.Speichere(_Parameter, new Kdte { kdte_mandant = 1, kdte_key_kdte = 5, kdte_bez = "Hobby", kdte_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("5", kdte.AktuelleFehlermeldungen.EingefuegterSchluessel);
            var kdzt = new KdztMapper();
            kdzt.Speichere(_Parameter, new Kdzt { kdzt_mandant = 1, kdzt_key_kund = 10, kdzt_key_kdte = 5, kdzt_text = "Segeln", kdzt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            kdzt.Speichere(_Parameter, new Kdzt { kdzt_mandant = 1, kdzt_key_kund = 11, kdzt_key_kdte = 5, kdzt_text = "Laufen", kdzt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            var kdzk = new KdzkMapper();
            kdzk.Speichere(_Parameter, new Kdzk { kdzk_mandant = 1, kdzk_key_kdzk = 1, kdzk_typ = 2, kdzk_key_kund = 10, kdzk_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Mandant 0 makes the save fail, so exactly one assignment is stored.
            kdzk.Speichere(_Parameter, new Kdzk { kdzk_mandant = 0, kdzk_key_kdzk = 2, Status = ElementStatus.Neu });
            Assert.True(kdzk.AktuelleFehlermeldungen.HatFehler());

            Kdte hobby = kdte.HoleAlle(_Parameter).Single();
            hobby.kdte_bez = "Freizeit";
            kdte.Speichere(_Parameter, hobby);
            Assert.Equal("Freizeit", kdte.HoleAlle(_Parameter).Single().kdte_bez);
            // Only one text exists, so the short list has one entry.
            Assert.Single(kdte.HoleKurzliste(_Parameter));

            Kdzt segeln = kdzt.HoleAlle(_Parameter).Single(t => t.kdzt_key_kund == 10);
            segeln.kdzt_text = "Segeln, Rudern";
            kdzt.Speichere(_Parameter, segeln);
            // Deletes Laufen, leaving only the edited Segeln entry for customer 10.
            kdzt.Loesche(_Parameter, kdzt.HoleAlle(_Parameter).Single(t => t.kdzt_key_kund == 11));
            Assert.Equal("Segeln, Rudern", kdzt.HoleAlle(_Parameter).Single().kdzt_text);

            Kdzk zuordnung = kdzk.HoleAlle(_Parameter).Single();
            Assert.Equal((1, 2, 10), (zuordnung.kdzk_key_kdzk, zuordnung.kdzk_typ, zuordnung.kdzk_key_kund));
            zuordnung.kdzk_editor = 4;
            kdzk.Speichere(_Parameter, zuordnung);
            Assert.Equal((short)4, kdzk.HoleAlle(_Parameter).Single().kdzk_editor);
            // Deletes the assignments of customer 10 by filter instead of by entity.
            kdzk.LoescheFuerFilter(_Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kdzk_key_kund", 10) });
            // The entity read earlier is enough to delete the text, even after it was renamed and
            // saved.
            kdte.Loesche(_Parameter, hobby);
            Assert.Empty(kdzk.HoleAlle(_Parameter));
            Assert.Empty(kdte.HoleAlle(_Parameter));
        }
    }
}
