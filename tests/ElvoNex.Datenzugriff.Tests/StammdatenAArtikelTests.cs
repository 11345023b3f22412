/*
 * Tests the article mappers for article heads (Agru), executions (Aaus) and barcodes (Aean), plus
 * the ArtikelInfo lookup by barcode. Each test resets the database, writes articles and dependent
 * rows, and checks plain persistence as well as specialised queries: article-number uniqueness,
 * the next free number, deletion flags, storage places, picture names and barcode cleanup. The two
 * builders let executions and barcodes reference existing articles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class StammdatenAArtikelTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        /// <summary>
        /// Builds an unsaved article for client 1 with supplier 5 and wholesale supplier 6 unless
        /// given, and a description from the key, e.g. key 3 gives Artikel 3.
        /// </summary>
        private static Agru NeuerArtikel(int key, string anr, int matchcode, string warengrp = "123", int keyLief = 5, int keyLiefGh = 6)
        {
            return new Agru { agru_mandant = 1, agru_key_agru = key, agru_anr = anr, agru_matchcode = matchcode, agru_bez = "Artikel " + key, agru_warengrp = warengrp, agru_key_lief = keyLief, agru_key_lief_gh = keyLiefGh, agru_editdat = new DateTime(2026, 1, 1), agru_anlagedatum = new DateTime(2026, 1, 1), Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Builds an unsaved execution in colour 01, schwarz; internal, so other test classes in
        /// the assembly can call it.
        /// </summary>
        internal static Aaus NeueAusfuehrung(int keyAgru, byte keyAaus, string lagerplatz = null)
        {
            return new Aaus { aaus_mandant = 1, aaus_key_agru = keyAgru, aaus_key_aaus = keyAaus, aaus_farbe = "01", aaus_farbbez = "schwarz", aaus_lagerplatz = lagerplatz, aaus_editdat = new DateTime(2026, 1, 1), aaus_anlagedatum = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
        }

        [Fact]
        public void Agru_speichern_lesen_aendern_loeschen_und_Artikelnummern()
        {
            TestDatenbank.Neue();
            var mapper = new AgruMapper();
            mapper.Speichere(P, NeuerArtikel(1, "A-0001", 101, "1234", 5, 5));
            mapper.Speichere(P, NeuerArtikel(2, "A-0002", 102, "1299"));
            mapper.Speichere(P, NeuerArtikel(3, "B-0001", 103, "4567"));

            List<Agru> alle = mapper.HoleAlle(P).OrderBy(a => a.agru_key_agru).ToList();
            Assert.Equal(3, alle.Count);
            // Article 1 was saved with equal supplier and wholesale supplier (5, 5) and reads the
            // latter back as 0, while article 2 keeps its distinct 6.
            Assert.Equal(("A-0001", 101, 5, 0), (alle[0].agru_anr, alle[0].agru_matchcode, alle[0].agru_key_lief, alle[0].agru_key_lief_gh));
            Assert.Equal(6, alle[1].agru_key_lief_gh);

            Assert.False(mapper.IstDieArtikelnummerEindeutig(P, "A-0002"));
            Assert.True(mapper.IstDieArtikelnummerEindeutig(P, "A-0003"));
            // Distinct commodity-group prefixes of length 2: 1234 and 1299 both give 12, and 4567
            // gives 45.
            Assert.Equal(new[] { "12", "45" }, mapper.ErmittleVerwendeteWarengruppen(P, 2));
            Assert.Equal(new[] { "A-0001", "A-0002", "B-0001" }, mapper.ErmittleVerwendeteArtikelnummern(P).OrderBy(a => a));
            Assert.Equal("B-0001", mapper.HoleLetzteArtikelnummer(P));

            // Flagging article 3 as deleted hides it from HoleLetzteArtikelnummer and
            // ErmittleNaechstenArtikelFuer; AktiviereFuer clears the flag and 3 follows 2 again.
            mapper.SetzeLoeschkennzeichenFuer(P, 3);
            Assert.Equal("A-0002", mapper.HoleLetzteArtikelnummer(P));
            Assert.Null(mapper.ErmittleNaechstenArtikelFuer(P, 2));
            Assert.Equal(2, mapper.ErmittleNaechstenArtikelFuer(P, 1).agru_key_agru);
            Assert.False(mapper.AktiviereFuer(P, 3).HatFehler());
            Assert.Equal(3, mapper.ErmittleNaechstenArtikelFuer(P, 2).agru_key_agru);

            // A separate parameter with editor 9 shows that AktualisiereEditdat takes the editor
            // from the parameter and stamps the current time.
            mapper.AktualisiereEditdat(new ServerParameter { Mandant = 1, Editor = 9 }, 2);
            Agru bearbeitet = mapper.HoleAlle(P).Single(a => a.agru_key_agru == 2);
            Assert.Equal((short)9, bearbeitet.agru_editor);
            Assert.True(bearbeitet.agru_editdat > DateTime.Now.AddMinutes(-1));

            alle[1].agru_bez = "geändert";
            // Saved without setting Status, yet the rename must persist, as the filtered read at
            // the end checks.
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            List<Agru> gefiltert = mapper.HoleAlleFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "agru_anr", "A-%") }).ToList();
            Assert.Equal("geändert", gefiltert.Single().agru_bez);
        }

        [Fact]
        public void Agru_naechste_freie_Artikelnummer_fuellt_die_erste_Luecke()
        {
            TestDatenbank.Neue();
            var mapper = new AgruMapper();
            mapper.Speichere(P, NeuerArtikel(1, "A-0001-X", 1));
            mapper.Speichere(P, NeuerArtikel(2, "A-0002-X", 2));
            mapper.Speichere(P, NeuerArtikel(3, "A-0004-X", 3));
            mapper.Speichere(P, NeuerArtikel(4, "B-0003-X", 4));
            mapper.Speichere(P, NeuerArtikel(5, "Z-9999-X", 5));

            // A has 0001, 0002 and 0004, so the gap 0003 is expected.
            Assert.Equal("A-0003-X", mapper.ErmittleNaechsteFreieArtikelnummer(P, "A-0000-X", 3, 4));
            // With only B-0003 present, B-0004 is expected rather than B-0001, so numbers below
            // the lowest used one are not offered; C has no articles and starts at 0001.
            Assert.Equal("B-0004-X", mapper.ErmittleNaechsteFreieArtikelnummer(P, "B-0000-X", 3, 4));
            Assert.Equal("C-0001-X", mapper.ErmittleNaechsteFreieArtikelnummer(P, "C-0000-X", 3, 4));
            // With Z-9999-X, the largest four-digit value, already taken, the expected result is
            // Z-~~~~-X.
            Assert.Equal("Z-~~~~-X", mapper.ErmittleNaechsteFreieArtikelnummer(P, "Z-0000-X", 3, 4));
        }

        [Fact]
        public void Aaus_speichern_lesen_und_Lagerplatz_Bildname_NOS_setzen()
        {
            TestDatenbank.Neue();
            new AgruMapper().Speichere(P, NeuerArtikel(10, "X-1", 4711));
            var mapper = new AausMapper();
            mapper.Speichere(P, NeueAusfuehrung(10, 1, "R1"));
            mapper.Speichere(P, NeueAusfuehrung(10, 2, "R1"));
            mapper.Speichere(P, NeueAusfuehrung(10, 3, "R2"));

            List<Aaus> alle = mapper.HoleAlle(P).OrderBy(a => a.aaus_key_aaus).ToList();
            Assert.Equal(3, alle.Count);
            // aaus_nos_aktiv, never set by the builder, reads back as false.
            Assert.Equal(("schwarz", false, new DateTime(2026, 1, 2)), (alle[0].aaus_farbbez, alle[0].aaus_nos_aktiv, alle[0].aaus_anlagedatum));

            Assert.False(mapper.AktualisiereLagerplatz(P, 10, 3, "R9").HatFehler());
            // Clears place R1 across all articles, so executions 1 and 2 end with null while
            // execution 3 keeps R9.
            mapper.LoescheLagerplatzFuerAlleArtikel(P, "R1");
            Assert.False(mapper.SetzeNosAktivFuer(P, 10, 2).HatFehler());
            Assert.False(mapper.AktualisiereBildnamen(P, 10, 1, "a.jpg").HatFehler());
            alle[2].aaus_bild_name = "c.jpg";
            Assert.False(mapper.AktualisiereBildnamen(P, new List<Aaus> { alle[2] }).HatFehler());
            // The list holds article 10's matchcode 4711; afterwards execution 1's a.jpg is
            // expected as 471101.JPG, while execution 2 stays null and execution 3 keeps c.jpg.
            Assert.False(mapper.AktualisiereBilderFuer(P, new List<int> { 4711 }).HatFehler());

            alle = mapper.HoleAlle(P).OrderBy(a => a.aaus_key_aaus).ToList();
            Assert.Equal(new string[] { null, null, "R9" }, alle.Select(a => a.aaus_lagerplatz));
            Assert.Equal(new bool?[] { false, true, false }, alle.Select(a => a.aaus_nos_aktiv));
            Assert.Equal(new[] { "471101.JPG", null, "c.jpg" }, alle.Select(a => a.aaus_bild_name));
            Assert.Equal((short)7, alle[0].aaus_editor);

            mapper.LoescheLagerplatzFuerArtikel(P, 10, 3);
            alle[1].aaus_farbbez = "rot";
            mapper.Speichere(P, alle[1]);
            mapper.Loesche(P, alle[0]);
            alle = mapper.HoleAlle(P).OrderBy(a => a.aaus_key_aaus).ToList();
            Assert.Equal(new[] { "rot", "schwarz" }, alle.Select(a => a.aaus_farbbez));
            // alle[1] is now execution 3, whose R9 was removed by LoescheLagerplatzFuerArtikel.
            Assert.Null(alle[1].aaus_lagerplatz);
        }

        [Fact]
        public void Aean_Barcodes_speichern_suchen_und_bei_geloeschten_Artikeln_entfernen()
        {
            TestDatenbank.Neue();
            var agru = new AgruMapper();
            agru.Speichere(P, NeuerArtikel(10, "X-1", 1));
            agru.Speichere(P, NeuerArtikel(11, "X-2", 2));
            new AausMapper().Speichere(P, NeueAusfuehrung(10, 1));
            new AausMapper().Speichere(P, NeueAusfuehrung(11, 1));
            var mapper = new AeanMapper();
            mapper.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 10, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "0004001234567", aean_key_lief = 5, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 10, aean_key_aaus = 1, aean_pos_ref = 2, aean_counter = 1, aean_ean13 = "4009999999999", Status = ElementStatus.Neu });
            mapper.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 11, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "4008888888888", Status = ElementStatus.Neu });

            // The search value has fewer leading zeros than the stored 0004001234567 and still
            // matches; this read returns the code without leading zeros in both fields.
            Aean gefunden = mapper.HoleAlleFuer(P, "04001234567").Single();
            Assert.Equal(("4001234567", "4001234567", 10), (gefunden.aean_ean13, gefunden.aean_ean13_bereinigt, gefunden.aean_key_agru));
            // HoleEanListeFuer, by contrast, returns the code exactly as stored.
            Assert.Equal(new[] { "0004001234567" }, mapper.HoleEanListeFuer(P, 10, 1));
            Assert.Equal(new byte[] { 1, 2 }, mapper.HoleBarcodesFuer(P, 10, 1).Select(a => a.aean_pos_ref));
            Assert.True(mapper.GibtEsBarcodesFuer(P, 11, 1));
            Assert.False(mapper.GibtEsBarcodesFuer(P, 11, 2));
            // Only the first barcode of article 10 is expected here, again without leading zeros.
            Aean ohneBild = mapper.HoleEdiArtikelOhneBilder(P).Single();
            Assert.Equal((10, (byte)1, "4001234567"), (ohneBild.aean_key_agru, ohneBild.aean_key_aaus, ohneBild.aean_ean13));

            agru.SetzeLoeschkennzeichenFuer(P, 11);
            // A client-2 barcode for the flagged article 11, written by raw SQL; the count below
            // shows the cleanup leaves it untouched.
            TestDatenbank.Fuehre("INSERT dbo.aean (aean_mandant, aean_key_agru, aean_key_aaus, aean_pos_ref, aean_counter, aean_ean13) VALUES (2, 11, 1, 1, 1, '4008888888888')");
            // Removes client 1's barcode of the flagged article 11, leaving the two of article 10.
            Assert.False(mapper.EntferneEanBeiGeloeschtenArtikeln(P, mapper.HoleAlle(P)).HatFehler());
            Assert.Equal(new[] { 10, 10 }, mapper.HoleAlle(P).Select(a => a.aean_key_agru));
            Assert.Equal(1, Convert.ToInt32(TestDatenbank.Wert("SELECT COUNT(*) FROM dbo.aean WHERE aean_mandant = 2")));

            var zweiter = mapper.HoleBarcodesFuer(P, 10, 1)[1];
            zweiter.aean_ean13 = "0001";
            mapper.Speichere(P, zweiter);
            // The stored value 0001 gives the cleaned value 1.
            Assert.Equal("1", mapper.HoleBarcodesFuer(P, 10, 1)[1].aean_ean13_bereinigt);
            mapper.Loesche(P, zweiter);
            Assert.Single(mapper.HoleAlle(P));
            // An article key of 0 is refused with ArgumentException.
            Assert.Throws<ArgumentException>(() => mapper.HoleBarcodesFuer(P, 0, 1));
        }

        [Fact]
        public void ArtikelInfo_aus_Eans()
        {
            TestDatenbank.Neue();
            new AgruMapper().Speichere(P, NeuerArtikel(10, "X-1", 1));
            new AgruMapper().Speichere(P, NeuerArtikel(11, "X-2", 2));
            var aean = new AeanMapper();
            aean.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 10, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "111", Status = ElementStatus.Neu });
            aean.Speichere(P, new Aean { aean_mandant = 1, aean_key_agru = 11, aean_key_aaus = 1, aean_pos_ref = 1, aean_counter = 1, aean_ean13 = "222", Status = ElementStatus.Neu });

            // The argument is a list of quoted values; only 222 exists, so one info for article
            // X-2 comes back, and an unknown value yields an empty list.
            IList<ArtikelInfo> infos = new ArtikelInfoMapper().ErmittleArtikelInfosAusEans(P, "'222','333'");

            Assert.Equal(("X-2", "222"), (infos.Single().agru_anr, infos.Single().aean_ean13));
            Assert.Empty(new ArtikelInfoMapper().ErmittleArtikelInfosAusEans(P, "'999'"));
        }
    }
}
