/*
 * Runs the Task, Standardwert, Sohl and Trmk mappers against a database that TestDatenbank.Neue
 * resets at the start of each test, so each test sees only the rows it saves itself. Each test
 * saves new objects with Status Neu and reads them back through filters or full lists. It then
 * changes and saves some of them and deletes others. Later assertions depend on the effects of
 * earlier steps, so the order of calls within a test matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Tasks, Standardwerte, Sohlen und Handelsmarken.
    /// </summary>
    public class StammdatenSbisZVorgaengeTests
    {
        /// <summary>
        /// Fixed edit timestamp, so read-back values such as trmk_editdat can be compared with it
        /// exactly.
        /// </summary>
        private static readonly DateTime _Datum = new DateTime(2026, 7, 8, 9, 10, 11);

        [Fact]
        public void Tasks_sortiert_lesen_pflegen_und_letzte_Ausfuehrung_setzen()
        {
            TestDatenbank.Neue();
            var mapper = new TaskMapper();
            // The three tasks are inserted with task_reihenfolge 3, 1 and 2, and the third one is
            // inactive, so the active filter below must drop it.
            mapper.Speichere(TestDatenbank.Parameter, new Task { task_mandant = 1, task_vorgang = 1, task_vorgang_name = "Export", task_aktiv = true, task_reihenfolge = 3, task_editor = 2, task_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Task { task_mandant = 1, task_vorgang = 2, task_vorgang_name = "Import", task_aktiv = true, task_wiederholen = true, task_reihenfolge = 1, task_editor = 2, task_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Task { task_mandant = 1, task_vorgang = 3, task_vorgang_name = "Abgleich", task_aktiv = false, task_reihenfolge = 2, task_editor = 2, task_editdat = _Datum, Status = ElementStatus.Neu });

            // The expected order Import then Export matches ascending task_reihenfolge (1 before
            // 3), not the insert order or the task_vorgang order.
            var aktive = mapper.HoleAlleFuerFilterSortiert(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "task_aktiv", true) });
            Assert.Equal(new[] { "Import", "Export" }, aktive.Select(t => t.task_vorgang_name));
            Assert.True(aktive[0].task_wiederholen);
            // A freshly saved task has no last execution time until SetzeLetzteausfuehrung runs.
            Assert.Null(aktive[1].task_letzteausfuehrung);

            // The window starts one second early, so clock rounding between this line and the
            // database write cannot fail the range check.
            DateTime vorher = DateTime.Now.AddSeconds(-1);
            // The call gets its own ServerParameter with Editor 9, and the check below expects
            // task_editor to become 9. So the call records the caller's editor along with the time
            // for task_vorgang 1.
            mapper.SetzeLetzteausfuehrung(new ServerParameter { Mandant = 1, Editor = 9, UserId = "test" }, 1);
            Task export = mapper.HoleAlle(TestDatenbank.Parameter).Single(t => t.task_vorgang == 1);
            Assert.InRange(export.task_letzteausfuehrung.Value, vorher, DateTime.Now.AddSeconds(1));
            Assert.Equal((short)9, export.task_editor);

            export.task_aktiv = false;
            mapper.Speichere(TestDatenbank.Parameter, export);
            // aktive[0] is Import, and Export was just made inactive, so no active task remains.
            mapper.Loesche(TestDatenbank.Parameter, aktive[0]);
            Assert.Empty(mapper.HoleAlleFuerFilterSortiert(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "task_aktiv", true) }));
            // Deleting by filter removes Abgleich, which leaves only Export for the short list.
            mapper.LoescheFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "task_vorgang", 3) });
            Assert.Single(mapper.HoleKurzliste(TestDatenbank.Parameter));
        }

        [Fact]
        public void Standardwerte_speichern_lesen_und_aendern()
        {
            TestDatenbank.Neue();
            var mapper = new StandardwertMapper();
            // The two defaults share bez and control and differ only in editor, so a value is
            // stored per editor.
            mapper.Speichere(TestDatenbank.Parameter, new Standardwert { stand_bez = "Filiale", stand_control = "cboFiliale", stand_editor = 7, stand_mandant = 1, stand_wert = "10", Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Standardwert { stand_bez = "Filiale", stand_control = "cboFiliale", stand_editor = 8, stand_mandant = 1, stand_wert = "20", Status = ElementStatus.Neu });

            Standardwert meiner = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "stand_editor", 7) }).Single();
            Assert.Equal(("Filiale", "cboFiliale", "10"), (meiner.stand_bez, meiner.stand_control, meiner.stand_wert));
            meiner.stand_wert = "11";
            // Saving the read-back object updates its row: the final list still holds two rows,
            // not three.
            mapper.Speichere(TestDatenbank.Parameter, meiner);

            // Sorting by editor in memory puts editor 7's changed value before editor 8's
            // unchanged one.
            Assert.Equal(new[] { "11", "20" }, mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(s => s.stand_editor).Select(s => s.stand_wert));
        }

        [Fact]
        public void Sohlen_und_Handelsmarken_pflegen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            var sohl = new SohlMapper();
            // An empty table yields "1".
            Assert.Equal("1", sohl.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            sohl.Speichere(TestDatenbank.Parameter, new Sohl { sohl_mandant = 1, sohl_sohle = "1", sohl_bez = "Leder", sohl_editor = 1, sohl_editdat = _Datum, Status = ElementStatus.Neu });
            sohl.Speichere(TestDatenbank.Parameter, new Sohl { sohl_mandant = 1, sohl_sohle = "2", sohl_bez = "Gummi", sohl_editor = 1, sohl_editdat = _Datum, Status = ElementStatus.Neu });
            // After "1" and "2" are saved, the next one is "3".
            Assert.Equal("3", sohl.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Sohl leder = sohl.HoleAlle(TestDatenbank.Parameter).Single(s => s.sohl_sohle == "1");
            leder.sohl_bez = "Rindleder";
            sohl.Speichere(TestDatenbank.Parameter, leder);
            sohl.Loesche(TestDatenbank.Parameter, sohl.HoleAlle(TestDatenbank.Parameter).Single(s => s.sohl_sohle == "2"));
            Assert.Equal("Rindleder", sohl.HoleAlle(TestDatenbank.Parameter).Single().sohl_bez);
            // After "2" is deleted, the next one is "2" again. This fits one above the highest
            // remaining value rather than a running counter.
            Assert.Equal("2", sohl.HoleNeuesKennzeichen(TestDatenbank.Parameter));

            var trmk = new TrmkMapper();
            trmk.Speichere(TestDatenbank.Parameter, new Trmk { trmk_trademark = "7", trmk_mandant = 1, trmk_bez = "Marke Sieben", trmk_editor = 1, trmk_editdat = _Datum, Status = ElementStatus.Neu });
            trmk.Speichere(TestDatenbank.Parameter, new Trmk { trmk_trademark = "8", trmk_mandant = 1, trmk_bez = "Marke Acht", trmk_editor = 1, trmk_editdat = _Datum, Status = ElementStatus.Neu });
            // This trademark is not numeric, and the "9" expected below shows that it does not
            // disturb the key derived from 7 and 8.
            trmk.Speichere(TestDatenbank.Parameter, new Trmk { trmk_trademark = "XY", trmk_mandant = 1, trmk_bez = "Buchstaben", trmk_editor = 1, trmk_editdat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal("9", trmk.ErzeugeEinenNeuenTrmkKey(TestDatenbank.Parameter));
            // A Like filter with a leading % finds the description ending in "Acht"; the column
            // name is written here with a capital B.
            Trmk acht = trmk.HoleAlleFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "trmk_Bez", "%Acht") }).Single();
            Assert.Equal(("Marke Acht", (byte)1, _Datum), (acht.trmk_bez, acht.trmk_mandant, acht.trmk_editdat));
            acht.trmk_bez = "Acht";
            trmk.Speichere(TestDatenbank.Parameter, acht);
            // Delete accepts an object taken from the short list, not only one from HoleAlle.
            trmk.Loesche(TestDatenbank.Parameter, trmk.HoleKurzliste(TestDatenbank.Parameter).Single(t => t.trmk_trademark == "7"));
            // Sorting in memory keeps the check independent of the mapper's row order.
            Assert.Equal(new[] { "Acht", "Buchstaben" }, trmk.HoleAlle(TestDatenbank.Parameter).Select(t => t.trmk_bez).OrderBy(b => b));
        }
    }
}
