using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KondKrkaKubeKuduMapperTests
    {
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        [Fact]
        public void Kond_speichern_und_naechstes_freies_Kennzeichen_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new KondMapper();
            Assert.Equal("1", mapper.HoleNeuesKennzeichen(_Parameter));
            foreach (var (key, kennzeichen, rabatt) in new[] { (1, "1", 2.5m), (2, "2", 5m), (3, "7", 10m), (4, "R1", 0m) })
            {
                mapper.Speichere(_Parameter, new Kond { kond_mandant = 1, kond_key_kond = key, kond_kond = kennzeichen, kond_bez = "Kondition " + kennzeichen, kond_rabatt = rabatt, kond_editdat = DateTime.Today, Status = ElementStatus.Eingefuegt });
            }
            Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(_Parameter));

            Kond zweite = mapper.HoleAlle(_Parameter).Single(k => k.kond_key_kond == 2);
            Assert.Equal(5m, zweite.kond_rabatt);
            zweite.kond_kond = "3";
            zweite.kond_rabatt = 7.25m;
            mapper.Speichere(_Parameter, zweite);
            Assert.Equal("2", mapper.HoleNeuesKennzeichen(_Parameter));
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserAls, "kond_rabatt", 5) };
            Assert.Equal(new[] { 7.25m, 10m }, mapper.HoleAlleFuerFilter(_Parameter, filter).Select(k => k.kond_rabatt).OrderBy(r => r));
            mapper.Loesche(_Parameter, zweite);
            Assert.Equal(3, mapper.HoleKurzliste(_Parameter).Count);
        }

        [Fact]
        public void Krka_Kartentypen_speichern_und_naechstes_freies_Kennzeichen_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new KrkaMapper();
            foreach (var (typ, provision) in new[] { ("1", (decimal?)1.5m), ("2", null), ("AM", 3m) })
            {
                mapper.Speichere(_Parameter, new Krka { krka_mandant = 1, krka_kartentyp = typ, krka_bez = "Karte " + typ, krka_provsatz = provision, krka_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }
            mapper.Speichere(_Parameter, new Krka { krka_mandant = 1, krka_kartentyp = " ", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(_Parameter));

            var alle = mapper.HoleAlle(_Parameter).OrderBy(k => k.krka_kartentyp).ToList();
            Assert.Equal(new[] { (decimal?)1.5m, null, 3m }, alle.Select(k => k.krka_provsatz));
            alle[1].krka_bez = "Visa";
            alle[1].krka_provsatz = 2m;
            mapper.Speichere(_Parameter, alle[1]);
            mapper.Loesche(_Parameter, alle[0]);
            Assert.Equal(new[] { ("2", "Visa", (decimal?)2m), ("AM", "Karte AM", (decimal?)3m) }, mapper.HoleAlle(_Parameter).OrderBy(k => k.krka_kartentyp).Select(k => (k.krka_kartentyp, k.krka_bez, k.krka_provsatz)));
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(_Parameter));
        }

        [Fact]
        public void Kube_Kundeneigenschaften_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new KubeMapper();
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 1, kube_statuske = 1, kube_bez = "Stammkunde", kube_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 1, kube_statuske = 2, kube_bez = "Sportler", kube_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 2, kube_statuske = 0, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            Kube sportler = mapper.HoleAlle(_Parameter).Single(k => k.kube_statuske == 2);
            Assert.Equal((1m, "Sportler"), (sportler.kube_kube, sportler.kube_bez));
            sportler.kube_bez = "Läufer";
            mapper.Speichere(_Parameter, sportler);
            mapper.LoescheFuerFilter(_Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kube_StatusKE", 1) });
            Assert.Equal("Läufer", mapper.HoleAlle(_Parameter).Single().kube_bez);
            mapper.Loesche(_Parameter, sportler);
            Assert.Empty(mapper.HoleKurzliste(_Parameter));
        }

        [Fact]
        public void Kudu_Kundendubletten_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new KuduMapper();
            mapper.Speichere(_Parameter, new Kudu { kudu_mandant = 1, kudu_alter_key_kund = 5, kudu_neuer_key_kund = 9, kudu_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Kudu { kudu_mandant = 1, kudu_alter_key_kund = 6, kudu_neuer_key_kund = 9, kudu_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Kudu erste = mapper.HoleAlle(_Parameter).Single(k => k.kudu_alter_key_kund == 5);
            erste.kudu_editor = 8;
            mapper.Speichere(_Parameter, erste);
            mapper.Loesche(_Parameter, mapper.HoleAlle(_Parameter).Single(k => k.kudu_alter_key_kund == 6));
            Assert.Equal((5, 9, (short)8), mapper.HoleAlle(_Parameter).Select(k => (k.kudu_alter_key_kund, k.kudu_neuer_key_kund, k.kudu_editor)).Single());
        }
    }
}
