/*
 * Round-trip tests for four master data mappers (Gebe, Grga, Grps, Kass). Each test saves records
 * marked as new, reads them back, changes one, deletes one and checks what is left. Grps also
 * looks up sizes through an article's size run and looks for size runs by their number of sizes.
 * Kass adds data joined from the branch and an editability flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class GebeGrgaGrpsKassMapperTests
    {
        /// <summary>
        /// Shared client and editor settings for every call in this class; each test still resets
        /// the database itself.
        /// </summary>
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        [Fact]
        public void Gebe_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new GebeMapper();
            mapper.Speichere(_Parameter, new Gebe { gebe_key_gebe = 1, gebe_mandant = 1, gebe_fedas = true, gebe_len_wgru = 4, gebe_bez = "Textil", gebe_editor = 7, gebe_editdat = new DateTime(2026, 3, 1), Status = ElementStatus.Neu });
            // Fedas flag and group length are left unset here, so the next lines expect them to
            // come back as null, not as false or 0.
            mapper.Speichere(_Parameter, new Gebe { gebe_key_gebe = 2, gebe_mandant = 1, gebe_bez = "Schuhe", gebe_editdat = new DateTime(2026, 3, 2), Status = ElementStatus.Neu });

            var alle = mapper.HoleAlle(_Parameter).OrderBy(g => g.gebe_key_gebe).ToList();
            Assert.Equal(("Textil", (bool?)true, (byte?)4, new DateTime(2026, 3, 1)), (alle[0].gebe_bez, alle[0].gebe_fedas, alle[0].gebe_len_wgru, alle[0].gebe_editdat));
            Assert.Equal(((bool?)null, (byte?)null), (alle[1].gebe_fedas, alle[1].gebe_len_wgru));

            alle[1].gebe_bez = "Schuhe und Taschen";
            mapper.Speichere(_Parameter, alle[1]);
            mapper.Loesche(_Parameter, alle[0]);
            // The column name is written with a capital B, and the Like pattern matches the
            // renamed record.
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "gebe_Bez", "Schuhe%") };
            Assert.Equal("Schuhe und Taschen", mapper.HoleAlleFuerFilter(_Parameter, filter).Single().gebe_bez);
            // Only one gebe record is left after the delete.
            Assert.Single(mapper.HoleKurzliste(_Parameter));
        }

        [Fact]
        public void Grga_speichern_lesen_aendern_und_fuer_filter_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new GrgaMapper();
            mapper.Speichere(_Parameter, new Grga { grga_mandant = 1, grga_gg = "KO", grga_bez = "Konfektion", grga_ref_gg = "K", grga_aenderbar = false, grga_kurz = "Konf", grga_gg_herkunft = "IMP", grga_editdat = new DateTime(2026, 2, 1), Status = ElementStatus.Neu });
            mapper.Speichere(_Parameter, new Grga { grga_mandant = 1, grga_gg = "SH", grga_bez = "Schuhe", grga_editdat = new DateTime(2026, 2, 1), Status = ElementStatus.Neu });

            Grga ko = mapper.HoleAlle(_Parameter).Single(g => g.grga_gg == "KO");
            Assert.Equal(("Konfektion", "K", (bool?)false, "Konf", "IMP"), (ko.grga_bez, ko.grga_ref_gg, ko.grga_aenderbar, ko.grga_kurz, ko.grga_gg_herkunft));

            ko.grga_bez = "Konfektion neu";
            mapper.Speichere(_Parameter, ko);
            // Deletes only the SH record through the filter, so one record, KO with its changed
            // name, must remain.
            mapper.LoescheFuerFilter(_Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "grga_gg", "SH") });
            Assert.Equal("Konfektion neu", mapper.HoleAlle(_Parameter).Single().grga_bez);
            mapper.Loesche(_Parameter, ko);
            Assert.Empty(mapper.HoleAlle(_Parameter));
        }

        [Fact]
        public void Grps_Groessen_speichern_lesen_und_nach_Artikel_und_Anzahl_finden()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.agru (agru_mandant, agru_key_agru, agru_gg) VALUES (1, 500, 'KO')");
            var mapper = new GrpsMapper();
            // Internal position runs opposite to the reference position in this data, which fixes
            // the order HoleAlle is expected to return.
            foreach (var (gg, pos, intPos, groesse) in new[] { ("KO", 1, 5, "S"), ("KO", 2, 4, "M"), ("KO", 3, 3, "L"), ("SH", 1, 9, "40"), ("SH", 2, 8, "41") })
            {
                mapper.Speichere(_Parameter, new Grps { grps_mandant = 1, grps_gg = gg, grps_pos_ref = (byte)pos, grps_int_pos = (byte)intPos, grps_groesse = groesse, grps_druck = groesse, grps_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }

            // Expected order within each group is L, M, S and then 41, 40, which is the reverse of
            // the entered order.
            Assert.Equal(new[] { "L", "M", "S", "41", "40" }, mapper.HoleAlle(_Parameter).Select(g => g.grps_groesse));
            // Article 500 maps through agru_gg to the KO size run, so its sizes are the three KO
            // entries.
            Assert.Equal(new[] { "S", "M", "L" }, mapper.LadeArtikelgroessen(_Parameter, 500).OrderBy(g => g.grps_pos_ref).Select(g => g.grps_groesse));
            Assert.Equal("M", mapper.LadeGroesse(_Parameter, 500, 2).grps_groesse);
            // Article 501 has no agru row, so no size is found and the result is null.
            Assert.Null(mapper.LadeGroesse(_Parameter, 501, 2));
            // Asks for size runs with exactly 2 sizes: SH has 2 and KO has 3.
            Assert.Equal(new[] { "SH" }, mapper.HolePassendeGroessengaenge(_Parameter, new List<Filterkriterium>(), 2).Select(g => g.grps_gg));
            var nurKo = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "grps_gg", "KO") };
            // A filter that allows only KO leaves no run with 2 sizes, so the result is empty.
            Assert.Empty(mapper.HolePassendeGroessengaenge(_Parameter, nurKo, 2));
            // The highest reference position per run is 3 for KO and 2 for SH.
            Assert.Equal(new[] { ("KO", (byte)3), ("SH", (byte)2) }, mapper.HoleGroessteGroessePerGroessenGang(_Parameter).OrderBy(g => g.grps_gg).Select(g => (g.grps_gg, g.grps_pos_ref)));

            Grps m = mapper.LadeGroesse(_Parameter, 500, 2);
            m.grps_originalgroesse = "Medium";
            mapper.Speichere(_Parameter, m);
            Assert.Equal("Medium", mapper.LadeGroesse(_Parameter, 500, 2).grps_originalgroesse);
            mapper.Loesche(_Parameter, m);
            // With M deleted, the KO run has 2 sizes left.
            Assert.Equal(2, mapper.LadeArtikelgroessen(_Parameter, 500).Count);
        }

        [Fact]
        public void Kass_mit_Filiale_lesen_und_Aenderbarkeit_ermitteln()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 10, 3, 'Kiel')");
            // A kast entry for till 2 at branch 10 is what makes till 2 not editable below.
            TestDatenbank.Fuehre("INSERT dbo.kast (kast_mandant, kast_key_fili, kast_kasse) VALUES (1, 10, 2)");
            var mapper = new KassMapper();
            // Till 3 has type 2 and till 4 has type 255; only till 3 is left out of HoleAlle
            // below.
            foreach (var (kasse, typ) in new[] { (1, 1), (2, 1), (3, 2), (4, 255) })
            {
                mapper.Speichere(_Parameter, new Kass { kass_mandant = 1, kass_key_fili = 10, kass_kasse = (byte)kasse, kass_typ = (byte)typ, kass_bez = "Kasse " + kasse, kass_atpc_nummer = 77, kass_termid = 5, kass_retouren = true, kass_version_kasse = "1.2", kass_editdat = DateTime.Today, Status = ElementStatus.Neu });
            }

            var alle = mapper.HoleAlle(_Parameter).OrderBy(k => k.kass_kasse).ToList();
            Assert.Equal(new byte[] { 1, 2, 4 }, alle.Select(k => k.kass_kasse));
            // Till 1 is editable; till 2 has a kast entry and till 4 has type 255, and both are
            // not editable.
            Assert.Equal(new[] { true, false, false }, alle.Select(k => k.DarfGeaendertWerden));
            // fili_fili and fili_kurz come from the joined branch row, not from the till record.
            Assert.Equal(((decimal?)3m, "Kiel", (int?)77, true, "1.2"), (alle[0].fili_fili, alle[0].fili_kurz, alle[0].kass_atpc_nummer, alle[0].kass_retouren, alle[0].kass_version_kasse));
            var typ2 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kass_typ", 2) };
            // The simple list with a filter does return the type 2 till that HoleAlle leaves out.
            Assert.Equal("Kasse 3", mapper.HoleEinfacheListeFuerFilter(_Parameter, typ2).Single().kass_bez);

            alle[0].kass_bez = "Hauptkasse";
            mapper.Speichere(_Parameter, alle[0]);
            // alle[2] is till 4, so tills 1 and 2 remain.
            mapper.Loesche(_Parameter, alle[2]);
            Assert.Equal(new[] { "Hauptkasse", "Kasse 2" }, mapper.HoleAlle(_Parameter).OrderBy(k => k.kass_kasse).Select(k => k.kass_bez));
        }
    }
}
