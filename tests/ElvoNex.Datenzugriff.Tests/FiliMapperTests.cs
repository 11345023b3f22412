/*
 * Tests FiliMapper and FiliUndMansMapper on a fresh test database. Branches are saved, read by
 * number, ILN, filter and with joined lookup names, then updated and deleted. A branch with
 * fili_deldat set is left out of most reads but still counts for the highest number, the sorted
 * short lists and the reads that include deleted rows. The last test combines branches with
 * mandant rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class FiliMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        /// <summary>
        /// The lookup codes match the rows inserted in the first test, and only key 3 is an online
        /// branch.
        /// </summary>
        internal static Fili _Filiale(int key, decimal nummer, string kurz, string iln)
        {
            return new Fili { fili_mandant = 1, fili_key_fili = key, fili_fili = nummer, fili_kurz = kurz, fili_ilnummer = iln, fili_land = "D", fili_spr = "DE", fili_leitwaer = "EUR", fili_waer = "CHF", fili_verein = "V1", fili_praemie = "P1", fili_aktiv = true, fili_ges_flaeche = 120.5m, fili_editor = 7, fili_editdat = new DateTime(2026, 2, 1), fili_anlagedatum = new DateTime(2020, 5, 1), fili_onlinefiliale = key == 3, Status = ElementStatus.Neu };
        }

        [Fact]
        public void Filialen_pflegen_und_ueber_Nummer_ILN_Filter_und_Bezeichnungen_lesen()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'D', 'Deutschland')");
            TestDatenbank.Fuehre("INSERT dbo.spra (spra_mandant, spra_spr, spra_bez) VALUES (1, 'DE', 'Deutsch')");
            TestDatenbank.Fuehre("INSERT dbo.waer (waer_mandant, waer_waer, waer_bez) VALUES (1, 'EUR', 'Euro')");
            TestDatenbank.Fuehre("INSERT dbo.waer (waer_mandant, waer_waer, waer_bez) VALUES (1, 'CHF', 'Franken')");
            TestDatenbank.Fuehre("INSERT dbo.vere (vere_mandant, vere_verein, vere_bez) VALUES (1, 'V1', 'Verbund')");
            TestDatenbank.Fuehre("INSERT dbo.prae (prae_mandant, prae_praemie, prae_bez, prae_ab) VALUES (1, 'P1', 'Prämie', '2026-01-01')");
            var mapper = new FiliMapper();
            mapper.Speichere(P, _Filiale(1, 10, "Kiel", "4000001000001"));
            mapper.Speichere(P, _Filiale(2, 30, "Lübeck", "4000001000002"));
            mapper.Speichere(P, _Filiale(3, 20, "Online", "4000001000002"));
            Fili geloescht = _Filiale(4, 40, "Alt", null);
            geloescht.fili_deldat = new DateTime(2025, 1, 1);
            // Branch 4 is saved already marked as deleted.
            mapper.Speichere(P, geloescht);

            var alle = mapper.HoleAlle(P).OrderBy(f => f.fili_key_fili).ToList();
            // HoleAlle leaves out deleted branch 4.
            Assert.Equal(new[] { 1, 2, 3 }, alle.Select(f => f.fili_key_fili));
            Assert.Equal((10m, "Kiel", (bool?)true, (decimal?)120.5m, new DateTime(2020, 5, 1), false), (alle[0].fili_fili, alle[0].fili_kurz, alle[0].fili_aktiv, alle[0].fili_ges_flaeche, alle[0].fili_anlagedatum, alle[0].fili_onlinefiliale));
            Assert.True(alle[2].fili_onlinefiliale);
            // The highest number, 40, comes from deleted branch 4.
            Assert.Equal(40m, mapper.ErmittleMaxFilialnummer(P));
            Assert.Equal(new[] { "Lübeck", "Online" }, mapper.HoleFuerIln(P, "4000001000002").Select(f => f.fili_kurz).OrderBy(k => k));
            // The list is sorted by number, not key: 20 from key 3 comes before 30 from key 2, and
            // deleted 40 is included.
            Assert.Equal(new[] { 10m, 20m, 30m, 40m }, mapper.HoleSortierteKurzlisteDerFilialen(P).Select(f => f.fili_fili));
            var ab20 = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserGleich, "fili_fili", 20) };
            Assert.Equal(new[] { 20m, 30m, 40m }, mapper.HoleKurzlisteDerFilialenMitFilter(P, ab20).Select(f => f.fili_fili));
            Assert.Equal(3, mapper.HoleAlleInklusiveGeloeschteFuerFilter(P, ab20).Count);
            // Of the three branches from 20 up, only two are not deleted.
            Assert.Equal(2, mapper.HoleAlleFuerFilter(P, ab20).Count);

            Fili kiel = mapper.HoleAlleMitBezeichnungFuerFilter(P, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "fili_key_fili", 1) }).Single();
            // EUR from fili_leitwaer appears as waer_bez and CHF from fili_waer as
            // waer_zusatz_bez.
            Assert.Equal(("Deutschland", "Deutsch", "Verbund", "Prämie", (DateTime?)new DateTime(2026, 1, 1), "Euro", "Franken"), (kiel.land_bez, kiel.spra_bez, kiel.vere_bez, kiel.prae_bez, kiel.prae_ab, kiel.waer_bez, kiel.waer_zusatz_bez));

            kiel.fili_kurz = "Kiel Mitte";
            kiel.fili_memo = "Hauptfiliale";
            // A row read with lookup names can be saved again as an update.
            mapper.Speichere(P, kiel);
            // alle[1] is Lübeck with key 2.
            mapper.Loesche(P, alle[1]);
            Assert.Equal(new[] { ("Kiel Mitte", "Hauptfiliale"), ("Online", null) }, mapper.HoleAlle(P).OrderBy(f => f.fili_key_fili).Select(f => (f.fili_kurz, f.fili_memo)));
        }

        [Fact]
        public void Filialnummern_ueber_Schluessel_einer_Hilfstabelle()
        {
            TestDatenbank.Neue();
            var mapper = new FiliMapper();
            mapper.Speichere(P, _Filiale(1, 10, "Kiel", null));
            mapper.Speichere(P, _Filiale(2, 30, "Lübeck", null));
            mapper.Speichere(P, _Filiale(3, 20, "Online", null));
            TestDatenbank.Fuehre("CREATE TABLE dbo.[__daten] (data_key_fili int)");
            // The helper table lists key 3 twice and key 0, which has no branch.
            TestDatenbank.Fuehre("INSERT dbo.[__daten] (data_key_fili) VALUES (2), (3), (3), (0)");

            // The result holds each existing branch number once, sorted: 20 for key 3 and 30 for
            // key 2.
            Assert.Equal(new[] { 20m, 30m }, mapper.ErmittelFiliFiliUeber(P, "__daten"));
        }

        [Fact]
        public void Filialen_und_Mandanten_gemeinsam_nach_Nummer()
        {
            TestDatenbank.Neue();
            var filialen = new FiliMapper();
            filialen.Speichere(P, _Filiale(0, 0, "Zentrale", null));
            filialen.Speichere(P, _Filiale(2, 30, "Lübeck", null));
            filialen.Speichere(P, _Filiale(1, 10, "Kiel", null));
            Fili geloescht = _Filiale(3, 20, "Alt", null);
            geloescht.fili_deldat = DateTime.Today;
            filialen.Speichere(P, geloescht);
            // Only mandant 1 matches the parameter; mandant 2 must not appear.
            TestDatenbank.Fuehre("INSERT dbo.mand (mand_mandant, mand_kurz) VALUES (1, 'Modehaus'), (2, 'Anderer')");
            TestDatenbank.Fuehre("INSERT dbo.mans (mans_mandant, mans_key_mans) VALUES (1, 1), (2, 1)");

            var liste = new FiliUndMansMapper().HoleFilialenUndMandanten(P);

            // Mandant 1 heads the list under its short name with number 0 and adre_typ 5, and
            // branches follow with adre_typ 3, sorted by number. The branch named "Zentrale" and
            // the deleted branch do not appear.
            Assert.Equal(new[] { ("Modehaus", 0m, (byte)5, 1), ("Kiel", 10m, (byte)3, 1), ("Lübeck", 30m, (byte)3, 2) }, liste.Select(f => (f.fili_kurz, f.fili_fili, f.adre_typ, f.fili_key_fili)));
            Assert.All(liste, f => Assert.Equal((byte)1, f.fili_mandant));
        }
    }
}
