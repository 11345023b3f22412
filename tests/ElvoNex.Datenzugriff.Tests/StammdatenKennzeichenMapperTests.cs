using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Mapper der Stammdaten mit Kennzeichen (Beig, Bran, Brei, Bugr, Erle, Farb, Einl, Form, Futt): speichern, lesen,
    /// ändern, löschen und das nächste freie numerische Kennzeichen ermitteln.
    /// </summary>
    public class StammdatenKennzeichenMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        [Fact]
        public void Branchen_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new BranMapper();
            foreach (var kz in new[] { "1", "2", "5", "X" })
            {
                mapper.Speichere(P, new Bran { bran_mandant = 1, bran_branche = kz, bran_bez = "Branche " + kz + "  ", bran_editor = 7, bran_editdat = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });
            }
            Bran zwei = mapper.HoleAlle(P).Single(b => b.bran_branche == "2");
            Assert.Equal(("Branche 2", (string)null, (short)7, new DateTime(2026, 3, 1)), (zwei.bran_bez, zwei.bran_zisgrp, zwei.bran_editor, zwei.bran_editdat));
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(P));

            zwei.bran_branche = "2";
            zwei.bran_zisgrp = "ZG";
            mapper.Speichere(P, zwei);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.bran_branche == "1"));

            Assert.Equal("ZG", mapper.HoleAlle(P).Single(b => b.bran_branche == "2").bran_zisgrp);
            Assert.Equal(new[] { "2", "5", "X" }, mapper.HoleAlle(P).Select(b => b.bran_branche).OrderBy(b => b));
        }

        [Fact]
        public void Buchungsgruende_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new BugrMapper();
            foreach (var kz in new[] { "1", "3", "4" })
            {
                mapper.Speichere(P, new Bugr { bugr_mandant = 1, bugr_grund = kz, bugr_bez = kz == "3" ? null : "Grund " + kz, bugr_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(P));

            Bugr drei = mapper.HoleAlle(P).Single(b => b.bugr_grund == "3");
            Assert.Null(drei.bugr_bez);
            drei.bugr_bez = "Inventur";
            mapper.Speichere(P, drei);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.bugr_grund == "1"));

            Assert.Equal(new[] { ("3", "Inventur"), ("4", "Grund 4") }, mapper.HoleAlle(P).Select(b => (b.bugr_grund, b.bugr_bez)).OrderBy(b => b.bugr_grund));
            Assert.Equal("5", mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Erlebnisse_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new ErleMapper();
            mapper.Speichere(P, new Erle { erle_mandant = 1, erle_erlebnis = "7", erle_bez = "Sport", erle_zisgrp = "S", erle_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Erle { erle_mandant = 2, erle_erlebnis = "1", erle_bez = "Anderer Mandant", erle_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Erle gelesen = mapper.HoleAlle(P).Single();
            Assert.Equal(("7", "Sport", "S"), (gelesen.erle_erlebnis, gelesen.erle_bez, gelesen.erle_zisgrp));
            Assert.Equal("8", mapper.HoleNeuesKennzeichen(P));

            gelesen.erle_bez = "Outdoor";
            mapper.Speichere(P, gelesen);
            Assert.Equal("Outdoor", mapper.HoleAlle(P).Single().erle_bez);
            mapper.Loesche(P, gelesen);
            Assert.Empty(mapper.HoleAlle(P));
            Assert.Equal("1", mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Farben_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new FarbMapper();
            foreach (var kz in new[] { "10", "11", "20" })
            {
                mapper.Speichere(P, new Farb { farb_mandant = 1, farb_farbe = kz, farb_bez = "Farbe " + kz, farb_editor = 3, farb_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            Assert.Equal("12", mapper.HoleNeuesKennzeichen(P));

            Farb elf = mapper.HoleKurzliste(P).Single(f => f.farb_farbe == "11");
            elf.farb_bez = "Rot";
            mapper.Speichere(P, elf);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(f => f.farb_farbe == "10"));

            Assert.Equal(new[] { ("11", "Rot"), ("20", "Farbe 20") }, mapper.HoleAlle(P).Select(f => (f.farb_farbe, f.farb_bez)).OrderBy(f => f.farb_farbe));
        }

        [Fact]
        public void Einlagen_pflegen_naechstes_Kennzeichen_und_eingefuegter_Schluessel()
        {
            TestDatenbank.Neue();
            var mapper = new EinlMapper();
            mapper.Speichere(P, new Einl { einl_mandant = 1, einl_key_einl = 4, einl_einl = "100", einl_bez = "Leder", einl_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            mapper.Speichere(P, new Einl { einl_mandant = 1, einl_key_einl = 5, einl_einl = "101", einl_bez = "Kork", einl_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("102", mapper.HoleNeuesKennzeichen(P));

            Einl kork = mapper.HoleAlle(P).Single(e => e.einl_key_einl == 5);
            kork.einl_bez = "Naturkork";
            mapper.Speichere(P, kork);
            Assert.Null(mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "einl_bez", "Natur%") };
            Assert.Equal("101", mapper.HoleAlleFuerFilter(P, filter).Single().einl_einl);

            mapper.LoescheFuerFilter(P, filter);
            Assert.Equal("Leder", mapper.HoleAlle(P).Single().einl_bez);
        }

        [Fact]
        public void Formen_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new FormMapper();
            mapper.Speichere(P, new Form { form_mandant = 1, form_form = "1", form_bez = "Rund", form_zisgrp = "R", form_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Form { form_mandant = 1, form_form = "2", form_bez = "Eckig", form_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(P));

            Form rund = mapper.HoleAlle(P).Single(f => f.form_form == "1");
            Assert.Equal(("Rund", "R"), (rund.form_bez, rund.form_zisgrp));
            rund.form_bez = "Oval";
            mapper.Speichere(P, rund);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(f => f.form_form == "2"));
            Assert.Equal("Oval", mapper.HoleAlle(P).Single().form_bez);
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Futter_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new FuttMapper();
            mapper.Speichere(P, new Futt { futt_mandant = 1, futt_futter = "998", futt_bez = "Fell", futt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Futt { futt_mandant = 1, futt_futter = "3", futt_bez = "Textil", futt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("4", mapper.HoleNeuesKennzeichen(P));

            Futt textil = mapper.HoleAlle(P).Single(f => f.futt_futter == "3");
            textil.futt_bez = "Baumwolle";
            mapper.Speichere(P, textil);
            mapper.Loesche(P, textil);
            Assert.Equal(new[] { "Fell" }, mapper.HoleAlle(P).Select(f => f.futt_bez));
            Assert.Equal("999", mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Eigenschaften_pflegen_und_naechstes_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new BeigMapper();
            mapper.Speichere(P, new Beig { beig_mandant = 1, beig_eigenschaft = "1", beig_bez = "wasserdicht", beig_editor = 5, beig_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Beig { beig_mandant = 1, beig_eigenschaft = "2", beig_bez = "atmungsaktiv", beig_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(P));

            Beig eins = mapper.HoleAlle(P).Single(b => b.beig_eigenschaft == "1");
            Assert.Equal(("wasserdicht", (short)5), (eins.beig_bez, eins.beig_editor));
            eins.beig_bez = "wasserfest";
            mapper.Speichere(P, eins);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.beig_eigenschaft == "2"));
            Assert.Equal("wasserfest", mapper.HoleAlle(P).Single().beig_bez);
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(P));
        }

        [Fact]
        public void Breiten_pflegen_naechstes_Kennzeichen_und_eingefuegter_Schluessel()
        {
            TestDatenbank.Neue();
            var mapper = new BreiMapper();
            mapper.Speichere(P, new Brei { brei_mandant = 1, brei_key_brei = 8, brei_brei = "41", brei_bez = "G", brei_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("8", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            mapper.Speichere(P, new Brei { brei_mandant = 1, brei_key_brei = 9, brei_brei = "42", brei_bez = "H", brei_editdat = DateTime.Today, Status = ElementStatus.Neu });
            Assert.Equal("43", mapper.HoleNeuesKennzeichen(P));

            Brei h = mapper.HoleAlle(P).Single(b => b.brei_key_brei == 9);
            h.brei_bez = "H weit";
            mapper.Speichere(P, h);
            Assert.Null(mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.brei_key_brei == 8));
            Assert.Equal(("42", "H weit"), mapper.HoleAlle(P).Select(b => (b.brei_brei, b.brei_bez)).Single());
            Assert.Single(mapper.HoleKurzliste(P));
            mapper.LoescheFuerFilter(P, new List<Filterkriterium>());
            Assert.Empty(mapper.HoleAlle(P));
        }

        [Fact]
        public void Fehlende_Schluesselfelder_werden_gemeldet_und_nichts_geschrieben()
        {
            TestDatenbank.Neue();
            var bran = new BranMapper();
            bran.Speichere(P, new Bran { bran_mandant = 1, bran_branche = " ", bran_bez = "ohne", bran_editdat = DateTime.Today, Status = ElementStatus.Neu });
            var bugr = new BugrMapper();
            bugr.Speichere(P, new Bugr { bugr_mandant = 0, bugr_grund = "1", bugr_editdat = DateTime.Today, Status = ElementStatus.Neu });
            var futt = new FuttMapper();
            futt.Speichere(P, new Futt { futt_mandant = 1, futt_futter = null, futt_bez = "ohne", Status = ElementStatus.Neu });

            Assert.True(bran.AktuelleFehlermeldungen.HatFehler());
            Assert.True(bugr.AktuelleFehlermeldungen.HatFehler());
            Assert.True(futt.AktuelleFehlermeldungen.HatFehler());
            Assert.Empty(bran.HoleAlle(P));
            Assert.Empty(bugr.HoleAlle(P));
            Assert.Empty(futt.HoleAlle(P));
        }
    }
}
