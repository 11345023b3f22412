/*
 * Exercises the four mandant-free Fedas mappers and the per-mandant text mapper against the test
 * database. Each test inserts rows through Speichere, checks the sorted, distinct and filtered
 * reads against them, then edits and deletes through the same mapper and checks what remains. The
 * data is built so that two rows share a code and text, which shows that the distinct read merges
 * them and drops the higher Fedas levels. The Ftext test also inserts a row for a second mandant
 * and checks by direct SQL that mapper changes leave it alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Fedas-Stufen Kategorie (Fkat), Erlebnis (Ferl), Hauptgruppe (Fhpt) und Untergruppe (Funt): mandantenlos,
    /// sortiert und eindeutig gelesen, gefiltert ohne WHERE im Statement; dazu die Texte der Untergruppen (Ftext) je Mandant.
    /// </summary>
    public class StammdatenFedasMapperTests
    {
        /// <summary>
        /// Expression-bodied, so TestDatenbank.Parameter is read again on every use instead of
        /// being captured once.
        /// </summary>
        private static ServerParameter P => TestDatenbank.Parameter;

        [Fact]
        public void Kategorien_pflegen_sortiert_und_eindeutig_lesen()
        {
            // Each test starts with Neue(); the Single() calls and exact sequences below assume
            // that only rows inserted here exist.
            TestDatenbank.Neue();
            var mapper = new FkatMapper();
            // Code "3" is inserted before "1" so the sorted read has to reorder them; only this
            // row sets an editor, which the filtered read must bring back.
            mapper.Speichere(P, new Fkat { fkat_fkat = "3", fkat_bez = "Sport", fkat_editor = 2, fkat_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Fkat { fkat_fkat = "1", fkat_bez = "Schuhe", fkat_editdat = DateTime.Today, Status = ElementStatus.Neu });

            // Sorted by category code, so 1 comes before 3, the reverse of insertion order.
            Assert.Equal(new[] { "1", "3" }, mapper.HoleAlleSortiert(P).Select(k => k.fkat_fkat));
            Assert.Equal(new[] { "Schuhe", "Sport" }, mapper.HoleAlleSortiertDistinct(P).Select(k => k.fkat_bez));
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "fkat_fkat", "3") };
            // Single() fails if anything besides the row with code 3 passes the filter.
            Fkat sport = mapper.HoleAlleFuerFilter(P, filter).Single();
            Assert.Equal(((short)2, "Sport"), (sport.fkat_editor, sport.fkat_bez));

            sport.fkat_bez = "Outdoor";
            // The read object is saved without setting Status; the final check expects the new
            // name to be stored anyway.
            mapper.Speichere(P, sport);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(k => k.fkat_fkat == "1"));
            // After category 1 is deleted only the renamed row remains, so the short list yields
            // Outdoor.
            Assert.Equal("Outdoor", mapper.HoleKurzliste(P).Single().fkat_bez);
        }

        [Fact]
        public void Erlebnisse_und_Hauptgruppen_pflegen_sortiert_lesen()
        {
            TestDatenbank.Neue();
            var ferl = new FerlMapper();
            // Two rows share Erlebnis code 1 and text Laufen under different categories; the
            // distinct read below must merge them.
            ferl.Speichere(P, new Ferl { ferl_fkat = "2", ferl_ferl = "1", ferl_bez = "Laufen", ferl_editdat = DateTime.Today, Status = ElementStatus.Neu });
            ferl.Speichere(P, new Ferl { ferl_fkat = "1", ferl_ferl = "5", ferl_bez = "Wandern", ferl_editdat = DateTime.Today, Status = ElementStatus.Neu });
            ferl.Speichere(P, new Ferl { ferl_fkat = "1", ferl_ferl = "1", ferl_bez = "Laufen", ferl_editdat = DateTime.Today, Status = ElementStatus.Neu });
            var fhpt = new FhptMapper();
            fhpt.Speichere(P, new Fhpt { fhpt_fkat = "1", fhpt_ferl = "5", fhpt_fhpt = "20", fhpt_bez = "Stiefel", fhpt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            fhpt.Speichere(P, new Fhpt { fhpt_fkat = "1", fhpt_ferl = "1", fhpt_fhpt = "10", fhpt_bez = "Schuh", fhpt_editdat = DateTime.Today, Status = ElementStatus.Neu });

            // Sorted by category and then Erlebnis code: (1,1), (1,5), (2,1), not in insertion
            // order.
            Assert.Equal(new[] { ("1", "1"), ("1", "5"), ("2", "1") }, ferl.HoleAlleSortiert(P).Select(e => (e.ferl_fkat, e.ferl_ferl)));
            // Distinct over code and text: the two (1, Laufen) rows from categories 1 and 2 become
            // one, leaving (1, Laufen) and (5, Wandern).
            Assert.Equal(new[] { ("1", "Laufen"), ("5", "Wandern") }, ferl.HoleAlleSortiertDistinct(P).Select(e => (e.ferl_ferl, e.ferl_bez)));
            // Stiefel was inserted first, but Schuh sorts ahead because its parent key (1,1) comes
            // before (1,5).
            Assert.Equal(new[] { "Schuh", "Stiefel" }, fhpt.HoleAlleSortiert(P).Select(h => h.fhpt_bez));
            Assert.Equal(new[] { "10", "20" }, fhpt.HoleAlleSortiertDistinct(P).Select(h => h.fhpt_fhpt));
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "ferl_fkat", "2") };
            Ferl zwei = ferl.HoleAlleFuerFilter(P, filter).Single();

            zwei.ferl_bez = "Joggen";
            ferl.Speichere(P, zwei);
            Assert.Equal("Joggen", ferl.HoleAlle(P).Single(e => e.ferl_fkat == "2").ferl_bez);
            // The changed row is deleted again, which leaves the two category-1 rows for the count
            // check below.
            ferl.Loesche(P, zwei);
            Fhpt stiefel = fhpt.HoleAlle(P).Single(h => h.fhpt_fhpt == "20");
            stiefel.fhpt_bez = "Boots";
            fhpt.Speichere(P, stiefel);
            // After 20 is renamed and 10 is deleted, only Boots remains in the Hauptgruppe short
            // list.
            fhpt.Loesche(P, fhpt.HoleAlle(P).Single(h => h.fhpt_fhpt == "10"));
            Assert.Equal(2, ferl.HoleAlle(P).Count);
            Assert.Equal("Boots", fhpt.HoleKurzliste(P).Single().fhpt_bez);
        }

        [Fact]
        public void Untergruppen_pflegen_sortiert_lesen_und_filtern()
        {
            TestDatenbank.Neue();
            var mapper = new FuntMapper();
            mapper.Speichere(P, new Funt { funt_fkat = "1", funt_ferl = "5", funt_fhpt = "20", funt_funt = "2", funt_bez = "Leder", funt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Same Untergruppe code 2 and text Leder as the row above, but under another Erlebnis
            // and Hauptgruppe.
            mapper.Speichere(P, new Funt { funt_fkat = "1", funt_ferl = "1", funt_fhpt = "10", funt_funt = "2", funt_bez = "Leder", funt_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Funt { funt_fkat = "1", funt_ferl = "1", funt_fhpt = "10", funt_funt = "1", funt_bez = "Textil", funt_editdat = DateTime.Today, Status = ElementStatus.Neu });

            // Sorted by Erlebnis, Hauptgruppe and Untergruppe: (1,10,1), (1,10,2), (5,20,2).
            Assert.Equal(new[] { ("1", "10", "1"), ("1", "10", "2"), ("5", "20", "2") }, mapper.HoleAlleSortiert(P).Select(u => (u.funt_ferl, u.funt_fhpt, u.funt_funt)));
            // The two Leder rows with code 2 collapse, so the distinct read returns (1, Textil)
            // and (2, Leder).
            Assert.Equal(new[] { ("1", "Textil"), ("2", "Leder") }, mapper.HoleAlleSortiertDistinct(P).Select(u => (u.funt_funt, u.funt_bez)));
            // Hauptgruppe 20 occurs in one row only, so the filter must return exactly that row,
            // with Erlebnis 5 and Untergruppe 2.
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "funt_fhpt", "20") };
            Funt gefiltert = mapper.HoleAlleFuerFilter(P, filter).Single();
            Assert.Equal(("5", "2"), (gefiltert.funt_ferl, gefiltert.funt_funt));

            gefiltert.funt_bez = "Glattleder";
            mapper.Speichere(P, gefiltert);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(u => u.funt_funt == "1"));
            // The test sorts the texts itself, so only the set is checked: the renamed row and the
            // untouched Leder row.
            Assert.Equal(new[] { "Glattleder", "Leder" }, mapper.HoleAlle(P).Select(u => u.funt_bez).OrderBy(b => b));
            Assert.Equal(2, mapper.HoleKurzliste(P).Count);
        }

        [Fact]
        public void Texte_der_Untergruppen_je_Mandant_pflegen()
        {
            TestDatenbank.Neue();
            var mapper = new FtextMapper();
            // Mandant 1, Untergruppe 1, with an editor value that the read must keep.
            mapper.Speichere(P, new Ftext { ftext_mandant = 1, ftext_fkat = "1", ftext_ferl = "1", ftext_fhpt = "10", ftext_funt = "1", ftext_bez = "Sneaker", ftext_editor = 3, ftext_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(P, new Ftext { ftext_mandant = 1, ftext_fkat = "1", ftext_ferl = "1", ftext_fhpt = "10", ftext_funt = "2", ftext_bez = "Halbschuh", ftext_editdat = DateTime.Today, Status = ElementStatus.Neu });
            // Same Fedas key as the first row but mandant 2; the Single() reads below only succeed
            // if HoleAlle leaves this row out.
            mapper.Speichere(P, new Ftext { ftext_mandant = 2, ftext_fkat = "1", ftext_ferl = "1", ftext_fhpt = "10", ftext_funt = "1", ftext_bez = "fremd", ftext_editdat = DateTime.Today, Status = ElementStatus.Neu });

            // Two rows in the table have ftext_funt 1, yet only one is expected here because the
            // other belongs to mandant 2.
            Ftext sneaker = mapper.HoleAlle(P).Single(t => t.ftext_funt == "1");
            Assert.Equal(("Sneaker", (short)3), (sneaker.ftext_bez, sneaker.ftext_editor));
            sneaker.ftext_bez = "Turnschuh";
            mapper.Speichere(P, sneaker);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(t => t.ftext_funt == "2"));
            Assert.Equal("Turnschuh", mapper.HoleAlle(P).Single().ftext_bez);
            // Read by direct SQL, bypassing the mapper, to show that the edits and deletes for
            // mandant 1 left the mandant 2 text unchanged.
            Assert.Equal("fremd", TestDatenbank.Wert("SELECT ftext_Bez FROM dbo.ftext WHERE ftext_mandant = 2"));

            // Empty Hauptgruppe and no text: the mapper is expected to record an error in
            // AktuelleFehlermeldungen instead of throwing.
            mapper.Speichere(P, new Ftext { ftext_mandant = 1, ftext_fkat = "1", ftext_ferl = "1", ftext_fhpt = "", ftext_funt = "3", Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            // An empty filter list deletes every row the mapper reads, so the short list ends up
            // empty.
            mapper.LoescheFuerFilter(P, new List<Filterkriterium>());
            Assert.Empty(mapper.HoleKurzliste(P));
        }
    }
}
