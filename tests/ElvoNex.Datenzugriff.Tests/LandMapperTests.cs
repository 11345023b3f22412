/*
 * Tests the country mapper: it saves two countries that share a language and reads them with the
 * language name joined in. It then checks the highest country number, filters by name, and
 * finishes with an update and a delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class LandMapperTests
    {
        [Fact]
        public void Laender_mit_Sprachbezeichnung_lesen_filtern_und_hoechste_Nummer_ermitteln()
        {
            TestDatenbank.Neue();
            // The spra row supplies the "Deutsch" name that both countries expect as
            // SprachBezeichnung.
            TestDatenbank.Fuehre("INSERT dbo.spra (spra_mandant, spra_spr, spra_bez, spra_editor, spra_editdat) VALUES (1, 'DE', 'Deutsch', 1, GETDATE())");
            var mapper = new LandMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Land { land_mandant = 1, land_land = "D", land_bez = "Deutschland", land_spr = "DE", land_landnr = 49, land_ust_laenge = 9, land_kfz = "D", land_ust_kurz = "DE", land_editdat = DateTime.Today, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Land { land_mandant = 1, land_land = "A", land_bez = "Österreich", land_spr = "DE", land_landnr = 43, land_editdat = DateTime.Today, Status = ElementStatus.Neu });

            // Sorting by country number puts Austria (43) before Germany (49).
            var alle = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(l => l.land_landnr).ToList();

            Assert.Equal(new[] { "Österreich", "Deutschland" }, alle.Select(l => l.land_bez));
            Assert.All(alle, l => Assert.Equal("Deutsch", l.SprachBezeichnung));
            // Only Germany sets the VAT and vehicle fields, and they read back with their nullable
            // types.
            Assert.Equal(("D", (short?)9, "DE"), (alle[1].land_kfz, alle[1].land_ust_laenge, alle[1].land_ust_kurz));
            // The highest country number is 49.
            Assert.Equal(49m, mapper.ErmittleMaxLandLandNummer(TestDatenbank.Parameter));
            // Like with "Ö%" matches only names starting with Ö.
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "land_bez", "Ö%") };
            Assert.Equal(43m, mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter).Single().land_landnr);

            alle[0].land_bez = "Austria";
            mapper.Speichere(TestDatenbank.Parameter, alle[0]);
            mapper.Loesche(TestDatenbank.Parameter, alle[1]);
            Assert.Equal("Austria", mapper.HoleAlle(TestDatenbank.Parameter).Single().land_bez);
        }
    }
}
