/*
 * Round-trips Kube and Kudu rows through their mappers on a fresh test database: save, read,
 * change, delete by filter or by instance, and the short list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KondKrkaKubeKuduMapperTests
    {
        /// <summary>
        /// Read once when the class is initialised and shared by both tests.
        /// </summary>
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        [Fact]
        public void Kube_Kundeneigenschaften_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new KubeMapper();
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 1, kube_statuske = 1, kube_bez = "Stammkunde", kube_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 1, kube_statuske = 2, kube_bez = "Sportler", kube_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // kube_statuske 0 is rejected with an error; the Single after the delete by filter
            // shows this row was not stored.
            mapper.Speichere(_Parameter, new Kube { kube_mandant = 1, kube_kube = 2, kube_statuske = 0, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            Kube sportler = mapper.HoleAlle(_Parameter).Single(k => k.kube_statuske == 2);
            // kube_kube is compared as a decimal, 1m.
            Assert.Equal((1m, "Sportler"), (sportler.kube_kube, sportler.kube_bez));
            sportler.kube_bez = "Läufer";
            mapper.Speichere(_Parameter, sportler);
            // The filter spells the column kube_StatusKE; it must still hit the Stammkunde row and
            // leave Läufer.
            mapper.LoescheFuerFilter(_Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kube_StatusKE", 1) });
            Assert.Equal("Läufer", mapper.HoleAlle(_Parameter).Single().kube_bez);
            mapper.Loesche(_Parameter, sportler);
            // After both stored rows are gone, the short list is empty.
            Assert.Empty(mapper.HoleKurzliste(_Parameter));
        }

        [Fact]
        public void Kudu_Kundendubletten_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new KuduMapper();
            mapper.Speichere(_Parameter, new Kudu { kudu_mandant = 1, kudu_alter_key_kund = 5, kudu_neuer_key_kund = 9, kudu_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Both rows point to the same new customer 9 and differ only in the old customer key.
            mapper.Speichere(_Parameter, new Kudu { kudu_mandant = 1, kudu_alter_key_kund = 6, kudu_neuer_key_kund = 9, kudu_editdat = DateTime.Today, Status = ElementStatus.Neu });

            Kudu erste = mapper.HoleAlle(_Parameter).Single(k => k.kudu_alter_key_kund == 5);
            erste.kudu_editor = 8;
            mapper.Speichere(_Parameter, erste);
            // The row to delete is read fresh, so Loesche gets a stored instance.
            mapper.Loesche(_Parameter, mapper.HoleAlle(_Parameter).Single(k => k.kudu_alter_key_kund == 6));
            // The row left is the one from 5 to 9, with the changed editor 8.
            Assert.Equal((5, 9, (short)8), mapper.HoleAlle(_Parameter).Select(k => (k.kudu_alter_key_kund, k.kudu_neuer_key_kund, k.kudu_editor)).Single());
        }
    }
}
