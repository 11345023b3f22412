/*
 * Checks how the filter macro mappers store macros in dbo.makro. A macro is stored as JSON in
 * makro_controls and keyed by form name, editor and macro name. Saving the same name again must
 * not add a row. A macro that is missing or cannot be read still comes back with the name that was
 * asked for.
 */
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen.Auswertung;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class FilterMakroMapperTests
    {
        [Fact]
        public void Makro_speichern_lesen_und_erneut_speichern()
        {
            TestDatenbank.Neue();
            var mapper = new ArtikelFilterMakroMapper();

            mapper.Speichere(TestDatenbank.Parameter, new ArtikelFilterMakro { MakroBezeichnung = "Sommer" });
            // A second save under the same name must replace the row, not add one, since Single
            // below demands exactly one row.
            mapper.Speichere(TestDatenbank.Parameter, new ArtikelFilterMakro { MakroBezeichnung = "Sommer" });

            Assert.Equal("Sommer", mapper.Hole(TestDatenbank.Parameter, "Sommer").MakroBezeichnung);
            var zeile = TestDatenbank.Lies("SELECT * FROM dbo.makro").Single();
            // The form name comes from the mapper type, and editor 7 comes from the shared test
            // parameters.
            Assert.Equal(("ArtikelFilter", (short)7), (zeile["makro_formular"], zeile["makro_editor"]));
            Assert.Contains("\"MakroBezeichnung\":\"Sommer\"", (string)zeile["makro_controls"]);
        }

        [Fact]
        public void Makros_gelten_je_Formular_und_Benutzer_und_fehlende_geben_ein_leeres()
        {
            TestDatenbank.Neue();
            new UabFilterMakroMapper().Speichere(TestDatenbank.Parameter, new UabFilterMakro { MakroBezeichnung = "Monat" });
            // Corrupts the stored JSON so that reading it has to cope with content that is not
            // valid JSON.
            TestDatenbank.Fuehre("UPDATE dbo.makro SET makro_controls = 'kein json'");

            Assert.Equal("Monat", new UabFilterMakroMapper().Hole(TestDatenbank.Parameter, "Monat").MakroBezeichnung);
            // Nothing was saved under the Ker form, yet the name asked for still comes back, and
            // the next line confirms that reading added no row.
            Assert.Equal("Monat", new KerFilterMakroMapper().Hole(TestDatenbank.Parameter, "Monat").MakroBezeichnung);
            Assert.Single(TestDatenbank.Lies("SELECT * FROM dbo.makro"));
            new KerFilterMakroMapper().Speichere(TestDatenbank.Parameter, new KerFilterMakro { MakroBezeichnung = "Monat" });
            new WabeFilterMakroMapper().Speichere(new ServerParameter { Mandant = 1, Editor = 8 }, new WabeFilterMakro { MakroBezeichnung = "Monat" });
            new ExportKundenFilterMakroMapper().Speichere(TestDatenbank.Parameter, new ExportKundenFilterMakro { MakroBezeichnung = "Monat" });
            // Four rows exist because each mapper writes its own form name, and the Wabe save uses
            // editor 8 instead of 7.
            Assert.Equal(new[] { "ExportKundenFilter7", "KerFilter7", "UabFilter7", "WabeFilter8" },
                TestDatenbank.Lies("SELECT makro_formular, makro_editor FROM dbo.makro").Select(z => (string)z["makro_formular"] + z["makro_editor"]).OrderBy(s => s));
        }
    }
}
