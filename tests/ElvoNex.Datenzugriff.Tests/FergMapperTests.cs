/*
 * Tests FergMapper on a fresh test database with one parameter set. Lists saved with key -1 get
 * new keys 1 to 4 in save order, and the key is written back into the saved objects. Lists are
 * then read as definitions by list type and as columns by type and key, replaced under an existing
 * key, and deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class FergMapperTests
    {
        internal static readonly ServerParameter _IposNl = new ServerParameter { Mandant = 1, Editor = 7, UserId = "test", Sprache = "DE", IposNl = true };

        /// <summary>
        /// Builds one row per reference with order 1, 2, 3 and so on; the first, third and later
        /// odd rows are visible.
        /// </summary>
        internal static List<Ferg> _Liste(int key, string listentyp, string bezeichnung, params short[] referenzen)
        {
            return referenzen.Select((referenz, i) => new Ferg { ferg_mandant = 1, ferg_key_ferg = key, ferg_listentyp = listentyp, ferg_reihenfolge = (short)(i + 1), ferg_bezeichnung = bezeichnung, ferg_listenreferenz = referenz, ferg_sichtbar = i % 2 == 0, ferg_editor = 7, ferg_editdat = DateTime.Today, Status = ElementStatus.Neu }).ToList();
        }

        [Fact]
        public void Ergebnislisten_mit_neuem_Schluessel_anlegen_lesen_ersetzen_und_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new FergMapper();
            var artikel = _Liste(-1, "Artikel", "Einkauf", 10, 20, 30);
            // Key -1 marks a new list; afterwards each row of this first list holds key 1.
            mapper.SpeichereListe(_IposNl, artikel);
            mapper.SpeichereListe(_IposNl, _Liste(-1, "Artikel", "Verkauf", 10));
            mapper.SpeichereListe(_IposNl, _Liste(-1, "Kunde", "Adressen", 5, 6));
            mapper.SpeichereListe(_IposNl, _Liste(-1, "Lief", "Lieferanten", 1));

            Assert.All(artikel, f => Assert.Equal(1, f.ferg_key_ferg));
            var definitionen = mapper.HoleFilterErgebnisDefinition(_IposNl, new List<string> { "Artikel", "Kunde" });
            // Each list appears once, whatever its number of columns, ordered by name; "Lief" is
            // left out because it was not requested.
            Assert.Equal(new[] { ("Adressen", 3, "Kunde"), ("Einkauf", 1, "Artikel"), ("Verkauf", 2, "Artikel") }, definitionen.Select(d => (d.ferg_bezeichnung, d.ferg_key_ferg, d.ferg_listentyp)));
            var spalten = mapper.HolleAlleFuer(_IposNl, "Artikel", 1).OrderBy(f => f.ferg_reihenfolge).ToList();
            Assert.Equal(new[] { ((short)10, true), ((short)20, false), ((short)30, true) }, spalten.Select(f => (f.ferg_listenreferenz, f.ferg_sichtbar)));

            var neu = _Liste(1, "Artikel", "Einkauf neu", 40, 10);
            // Saving under existing key 1 replaces the whole column set, so 20 and 30 are gone and
            // only 40 and 10 remain.
            mapper.SpeichereListe(_IposNl, neu);
            Assert.Equal(new[] { (short)40, (short)10 }, mapper.HolleAlleFuer(_IposNl, "Artikel", 1).OrderBy(f => f.ferg_reihenfolge).Select(f => f.ferg_listenreferenz));

            mapper.LoescheFilterErgebnisDefinition(_IposNl, mapper.HolleAlleFuer(_IposNl, "Kunde", 3));
            Assert.Empty(mapper.HolleAlleFuer(_IposNl, "Kunde", 3));
            // Four rows remain: two for list 1 and one each for lists 2 and 4.
            Assert.Equal(4, mapper.HoleAlle(_IposNl).Count);
        }
    }
}
