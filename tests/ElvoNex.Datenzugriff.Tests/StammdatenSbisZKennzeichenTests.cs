using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Stammdaten mit Kennzeichen (Stkz, Tief, Vers, Wass, Weit, Trmk): pflegen und das nächste freie Kennzeichen ermitteln.
    /// </summary>
    public class StammdatenSbisZKennzeichenTests
    {
        private static readonly DateTime _Datum = new DateTime(2026, 3, 4, 5, 6, 7);

        [Fact]
        public void Steuerkennzeichen_speichern_lesen_aendern_loeschen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new StkzMapper();
            Assert.Equal("1", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            foreach (var (key, kz) in new[] { (1, "1"), (2, "2"), (3, "4"), (4, "AB") })
            {
                var neu = new Stkz { stkz_mandant = 1, stkz_key_stkz = key, stkz_stkz = kz, stkz_bez = "Kz " + kz, stkz_editor = 7, stkz_editdat = _Datum, Status = ElementStatus.Neu };
                mapper.Speichere(TestDatenbank.Parameter, neu);
                Assert.Equal(key.ToString(), mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            }

            Assert.Equal("3", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var alle = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(s => s.stkz_key_stkz).ToList();
            Assert.Equal(new[] { "Kz 1", "Kz 2", "Kz 4", "Kz AB" }, alle.Select(s => s.stkz_bez));
            Assert.Equal(((short)7, _Datum), (alle[0].stkz_editor, alle[0].stkz_editdat));
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "stkz_bez", "%B") };
            Assert.Equal(4, mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter).Single().stkz_key_stkz);

            alle[1].stkz_bez = "Zwei";
            mapper.Speichere(TestDatenbank.Parameter, alle[1]);
            mapper.Loesche(TestDatenbank.Parameter, alle[0]);
            var rest = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(s => s.stkz_key_stkz).ToList();
            Assert.Equal(new[] { "Zwei", "Kz 4", "Kz AB" }, rest.Select(s => s.stkz_bez));
            Assert.Equal(3, mapper.HoleKurzliste(TestDatenbank.Parameter).Count);
        }

        [Fact]
        public void Tiefen_speichern_lesen_aendern_loeschen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            var mapper = new TiefMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Tief { tief_mandant = 1, tief_key_tief = 5, tief_tief = "7", tief_bez = "Flach", tief_editor = 2, tief_editdat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal("5", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            mapper.Speichere(TestDatenbank.Parameter, new Tief { tief_mandant = 1, tief_key_tief = 6, tief_tief = "8", tief_bez = "Tief", tief_editor = 2, tief_editdat = _Datum, Status = ElementStatus.Neu });

            Assert.Equal("9", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Tief flach = mapper.HoleAlle(TestDatenbank.Parameter).Single(t => t.tief_key_tief == 5);
            Assert.Equal(("7", "Flach", (short)2), (flach.tief_tief, flach.tief_bez, flach.tief_editor));
            flach.tief_bez = "Sehr flach";
            mapper.Speichere(TestDatenbank.Parameter, flach);
            Assert.Equal(string.Empty, mapper.AktuelleFehlermeldungen.EingefuegterSchluessel ?? string.Empty);
            mapper.Loesche(TestDatenbank.Parameter, mapper.HoleAlle(TestDatenbank.Parameter).Single(t => t.tief_key_tief == 6));
            Assert.Equal("Sehr flach", mapper.HoleAlle(TestDatenbank.Parameter).Single().tief_bez);
            Assert.Equal("8", mapper.HoleNeuesKennzeichen(TestDatenbank.Parameter));
        }

        [Fact]
        public void Verschluesse_Wasserdichtigkeiten_und_Weiten_mit_neuem_Kennzeichen()
        {
            TestDatenbank.Neue();
            var vers = new VersMapper();
            vers.Speichere(TestDatenbank.Parameter, new Vers { vers_mandant = 1, vers_vers = "1", vers_bez = "Klett", vers_editor = 3, vers_editdat = _Datum, Status = ElementStatus.Neu });
            vers.Speichere(TestDatenbank.Parameter, new Vers { vers_mandant = 1, vers_vers = "3", vers_bez = "Schnalle", vers_editor = 3, vers_editdat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal("2", vers.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Vers klett = vers.HoleAlle(TestDatenbank.Parameter).Single(v => v.vers_vers == "1");
            klett.vers_bez = "Klettverschluss";
            vers.Speichere(TestDatenbank.Parameter, klett);
            vers.Loesche(TestDatenbank.Parameter, vers.HoleAlle(TestDatenbank.Parameter).Single(v => v.vers_vers == "3"));
            Assert.Equal("Klettverschluss", vers.HoleAlle(TestDatenbank.Parameter).Single().vers_bez);

            var wass = new WassMapper();
            wass.Speichere(TestDatenbank.Parameter, new Wass { wass_mandant = 1, wass_key_wass = 11, wass_wass = "10", wass_bez = "Dicht", wass_editor = 3, wass_editdat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal("11", wass.AktuelleFehlermeldungen.EingefuegterSchluessel);
            Assert.Equal("11", wass.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Wass dicht = wass.HoleAlle(TestDatenbank.Parameter).Single();
            dicht.wass_bez = "Wasserdicht";
            wass.Speichere(TestDatenbank.Parameter, dicht);
            Assert.Equal("Wasserdicht", wass.HoleAlle(TestDatenbank.Parameter).Single().wass_bez);
            wass.Loesche(TestDatenbank.Parameter, dicht);
            Assert.Empty(wass.HoleAlle(TestDatenbank.Parameter));

            var weit = new WeitMapper();
            weit.Speichere(TestDatenbank.Parameter, new Weit { weit_mandant = 1, weit_weite = "5", weit_bez = "Normal", weit_editor = 3, weit_editdat = _Datum, Status = ElementStatus.Neu });
            weit.Speichere(TestDatenbank.Parameter, new Weit { weit_mandant = 1, weit_weite = "6", weit_bez = "Weit", weit_editor = 3, weit_editdat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal("7", weit.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Weit normal = weit.HoleKurzliste(TestDatenbank.Parameter).Single(w => w.weit_weite == "5");
            normal.weit_bez = "Mittel";
            weit.Speichere(TestDatenbank.Parameter, normal);
            weit.Loesche(TestDatenbank.Parameter, weit.HoleAlle(TestDatenbank.Parameter).Single(w => w.weit_weite == "6"));
            Assert.Equal(("5", "Mittel"), (weit.HoleAlle(TestDatenbank.Parameter).Single().weit_weite, weit.HoleAlle(TestDatenbank.Parameter).Single().weit_bez));
        }
    }
}
