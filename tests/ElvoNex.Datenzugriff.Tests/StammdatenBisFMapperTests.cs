using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Weitere Stammdaten-Mapper B–F: Bute, Furn, Fobe, Bero, Bldi.
    /// </summary>
    public class StammdatenBisFMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        [Fact]
        public void Bute_pflegen_filtern_und_fuer_Filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new ButeMapper();
            mapper.Speichere(P, new Bute { bute_mandant = 1, bute_bute = "A", bute_bez = "Anfang", bute_editor = 4, bute_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bute { bute_mandant = 1, bute_bute = "B", bute_bez = "Bestand", bute_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bute { bute_mandant = 2, bute_bute = "A", bute_bez = "fremd", bute_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Bute a = mapper.HoleAlle(P).Single(b => b.bute_bute == "A");
            Assert.Equal(("Anfang", (short)4), (a.bute_bez, a.bute_editor));
            Assert.Equal(2, mapper.HoleKurzliste(P).Count);
            a.bute_bez = "Anfangsbestand";
            mapper.Speichere(P, a);
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "bute_bez", "Anf%") };
            Assert.Equal("A", mapper.HoleAlleFuerFilter(P, filter).Single().bute_bute);

            mapper.LoescheFuerFilter(P, filter);
            Assert.Equal(new[] { "Bestand" }, mapper.HoleAlle(P).Select(b => b.bute_bez));
            mapper.Loesche(P, mapper.HoleAlle(P).Single());
            Assert.Empty(mapper.HoleAlle(P));
            Assert.Equal(1, TestDatenbank.Wert("SELECT COUNT(*) FROM dbo.bute WHERE bute_mandant = 2"));
        }

        [Fact]
        public void Furnituren_pflegen_mit_optionalen_Feldern()
        {
            TestDatenbank.Neue();
            var mapper = new FurnMapper();
            mapper.Speichere(P, new Furn { furn_mandant = 1, furn_furnitur = 1, furn_bez = "Reißverschluss", furn_key_mwkz = 2, furn_praemie = "P1", furn_praedat = new DateTime(2026, 4, 1), furn_service = true, furn_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Furn { furn_mandant = 1, furn_furnitur = 2, furn_bez = "Knopf", furn_editdat = DateTime.Today, Status = ElementStatus.Neu });

            var alle = mapper.HoleAlle(P).OrderBy(f => f.furn_furnitur).ToList();
            Assert.Equal(((short?)2, "P1", (DateTime?)new DateTime(2026, 4, 1), true), (alle[0].furn_key_mwkz, alle[0].furn_praemie, alle[0].furn_praedat, alle[0].furn_service));
            Assert.Equal(((short?)null, (DateTime?)null, false), (alle[1].furn_key_mwkz, alle[1].furn_praedat, alle[1].furn_service));

            alle[1].furn_key_mwkz = 1;
            alle[1].furn_service = true;
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            Furn knopf = mapper.HoleAlle(P).Single();
            Assert.Equal(("Knopf", (short?)1, true), (knopf.furn_bez, knopf.furn_key_mwkz, knopf.furn_service));
            mapper.LoescheFuerFilter(P, new List<Filterkriterium>());
            Assert.Empty(mapper.HoleKurzliste(P));
        }

        [Fact]
        public void Furnitur_ohne_Nummer_wird_nicht_gespeichert()
        {
            TestDatenbank.Neue();
            var mapper = new FurnMapper();
            mapper.Speichere(P, new Furn { furn_mandant = 1, furn_furnitur = 0, furn_bez = "ohne", Status = ElementStatus.Neu });

            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Empty(mapper.HoleAlle(P));
        }

        [Fact]
        public void Formularberechtigungen_speichern_eindeutig_lesen_und_fuer_Filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new FobeMapper();
            foreach (int rolle in new[] { 1, 2 })
            {
                mapper.Speichere(P, new Fobe { fobe_mandant = 1, fobe_key_formular = "Kunde", fobe_key_berechtigung = "Lesen", fobe_key_bero = rolle, fobe_editor = 7, fobe_edidat = DateTime.Today, Status = ElementStatus.Neu });
            }
            mapper.Speichere(P, new Fobe { fobe_mandant = 1, fobe_key_formular = "Artikel", fobe_key_berechtigung = "Schreiben", fobe_key_bero = 2, fobe_edidat = DateTime.Today, Status = ElementStatus.Neu });

            Assert.Equal(3, mapper.HoleAlle(P).Count);
            var eindeutig = mapper.HoleDistinct(P, new List<Filterkriterium>()).OrderBy(f => f.fobe_key_formular).ToList();
            Assert.Equal(new[] { ("Artikel", "Schreiben", 0), ("Kunde", "Lesen", 0) }, eindeutig.Select(f => (f.fobe_key_formular, f.fobe_key_berechtigung, f.fobe_key_bero)));
            var rolle2 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "fobe_key_bero", 2) };
            Assert.Equal(2, mapper.HoleAlleFuerFilter(P, rolle2).Count);

            mapper.LoescheFuerFilter(P, rolle2);
            Fobe rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("Kunde", 1), (rest.fobe_key_formular, rest.fobe_key_bero));
        }

        [Fact]
        public void Benutzerrollen_pflegen_und_ueber_Zuordnungen_lesen()
        {
            TestDatenbank.Neue();
            var mapper = new BeroMapper();
            Assert.False(mapper.SindRollenDefiniert(P));
            mapper.Speichere(P, new Bero { bero_mandant = 1, bero_key_bero = 1, bero_bez = "Kasse", bero_ist_standard = true, bero_darf_alles = true, bero_editor = 7, bero_edidat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bero { bero_mandant = 1, bero_key_bero = 2, bero_bez = "Einkauf", bero_edidat = DateTime.Today, Status = ElementStatus.Neu });
            TestDatenbank.Fuehre("INSERT dbo.robe (robe_key_bero, robe_mandant, robe_userid) VALUES (2, 1, 11), (2, 1, 12)");

            Assert.True(mapper.SindRollenDefiniert(P));
            Bero kasse = mapper.HoleAlle(P).Single(b => b.bero_key_bero == 1);
            Assert.Equal(("Kasse", true, false), (kasse.bero_bez, kasse.bero_ist_standard, kasse.bero_darf_alles));
            var zugeordnet = mapper.HoleAlleRollenFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "robe_userid", 12) });
            Assert.Equal("Einkauf", zugeordnet.Single().bero_bez);

            kasse.bero_bez = "Kassierer";
            kasse.bero_darf_merkmale_bearbeiten = true;
            kasse.Status = ElementStatus.Geaendert;
            mapper.Speichere(P, kasse);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(b => b.bero_key_bero == 2));
            Bero rest = mapper.HoleAlle(P).Single();
            Assert.Equal(("Kassierer", true), (rest.bero_bez, rest.bero_darf_merkmale_bearbeiten));
        }

        [Fact]
        public void Zuordnungen_Diagrammkurve_pflegen()
        {
            TestDatenbank.Neue();
            var mapper = new BldiMapper();
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 5, bldi_key_blgk = 1, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 5, bldi_key_blgk = 2, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Bldi { bldi_mandant = 1, bldi_key_diku = 6, bldi_key_blgk = 1, Status = ElementStatus.Neu });

            var alle = mapper.HoleAlle(P);
            Assert.Equal(new[] { (5, 1), (5, 2), (6, 1) }, alle.Select(b => (b.bldi_key_diku, b.bldi_key_blgk)).OrderBy(b => b));
            Assert.Equal(3, mapper.HoleKurzliste(P).Count);
            mapper.Loesche(P, alle.Single(b => b.bldi_key_diku == 6));
            var kurve5 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "bldi_key_diku", 5) };
            Assert.Equal(2, mapper.HoleAlleFuerFilter(P, kurve5).Count);

            mapper.LoescheFuerFilter(P, kurve5);
            Assert.Empty(mapper.HoleAlle(P));
        }
    }
}
