/*
 * Tests the article list in two ways. One test fills a fresh database and checks the rows the
 * mapper returns and the JSON built from them. The other checks the SQL fragments SqlErsteller
 * assembles, without running them. Both share one set of list definitions, and the keys of that
 * set are what Ferg.ferg_listenreferenz points at.
 */
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using GlobaleDefinitionen.Abbildungen;
using Implementationen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class ArtikellisteTests
    {
        /// <summary>
        /// Each call builds a new definition set keyed 1 to 4. The Ferg entries in both tests refer
        /// to columns only through these keys, so changing a key means changing every Ferg below.
        /// </summary>
        private static ArtikellistenDefinitionen _Definitionen()
        {
            return new ArtikellistenDefinitionen
            {
                { 1, new ListenDefinition { Feldname = "agru_anr", Tabelle = "agru", DatenTyp = "string", BindingName = "agru_anr" } },
                { 2, new ListenDefinition { Feldname = "lief_kurz", Tabelle = "lief", DatenTyp = "string", BindingName = "lief_kurz" } },
                { 3, new ListenDefinition { Feldname = "wgru_bez", Tabelle = "wgru", DatenTyp = "string", BindingName = "wgru_bez" } },
                { 4, new ListenDefinition { Feldname = "aaus_bild_name", Tabelle = "aaus", DatenTyp = "string", BindingName = "aaus_bild_name" } }
            };
        }

        /// <summary>
        /// Adds one article for mandant 1. It also adds one aaus row with key 1, whose image name
        /// is the article number with .jpg appended.
        /// </summary>
        private static void _Artikel(int key, string anr, int keyLief, string warengruppe)
        {
            TestDatenbank.Fuehre($"INSERT dbo.agru (agru_mandant, agru_key_agru, agru_anr, agru_key_lief, agru_warengrp) VALUES (1, {key}, '{anr}', {keyLief}, '{warengruppe}')");
            TestDatenbank.Fuehre($"INSERT dbo.aaus (aaus_mandant, aaus_key_agru, aaus_key_aaus, aaus_bild_name) VALUES (1, {key}, 1, '{anr}.jpg')");
        }

        [Fact]
        public void Artikelliste_mit_drei_Spalten_Join_und_Sortierung_und_ihr_JSON()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.lief (lief_mandant, lief_key_lief, lief_kurz) VALUES (1, 7, 'Zeta'), (1, 8, 'Alpha')");
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez) VALUES (1, '100', 'Hemden')");
            _Artikel(1, "H-2", 7, "100");
            _Artikel(2, "H-1", 7, "100");
            // Article B-9 uses goods group 200, which has no wgru row, yet it still appears in the
            // expected result with an empty wgru_bez, so the goods-group join must keep unmatched
            // articles.
            _Artikel(3, "B-9", 8, "200");
            // The column order here (supplier, article number, goods group) is also the order the
            // expected rows are sorted by: Alpha before Zeta, then H-1 before H-2.
            var spalten = new List<Ferg>
            {
                new Ferg { ferg_listenreferenz = 2, ferg_sichtbar = true },
                new Ferg { ferg_listenreferenz = 1, ferg_sichtbar = true },
                new Ferg { ferg_listenreferenz = 3, ferg_sichtbar = true }
            };

            var zeilen = new ArtikellistenZeileMapper().HoleArtikellistenZeilenFuer(TestDatenbank.Parameter, new List<Filterkriterium>(), spalten, _Definitionen());

            // The missing goods group reaches the string as an empty value, hence the trailing
            // space in "Alpha B-9 ".
            Assert.Equal(new[] { "Alpha B-9 ", "Zeta H-1 Hemden", "Zeta H-2 Hemden" }, zeilen.Select(z => $"{z.lief_kurz} {z.agru_anr} {z.wgru_bez}"));
            string json = new JsonErzeuger<ArtikellistenZeile>().ErzeugeAus(TestDatenbank.Parameter, zeilen, spalten, _Definitionen());
            // Keys follow the column order. The Alpha object has no wgru_bez key at all, so a
            // missing value is left out of the JSON instead of being written.
            Assert.Equal("[{\"lief_kurz\":\"Alpha\",\"agru_anr\":\"B-9\"}, {\"lief_kurz\":\"Zeta\",\"agru_anr\":\"H-1\",\"wgru_bez\":\"Hemden\"}, {\"lief_kurz\":\"Zeta\",\"agru_anr\":\"H-2\",\"wgru_bez\":\"Hemden\"}]", json);
        }

        [Fact]
        public void Sortiert_wird_nach_hoechstens_drei_sichtbaren_Spalten_ohne_Bild_und_Filter_und_abhaengige_Tabellen_werden_gejoint()
        {
            // The dictionary says that joining wgru needs trmk to be joined first.
            var ersteller = new SqlErsteller(_Definitionen(), new FilterJoinsAgru(), false, new Dictionary<string, List<string>> { { "wgru", new List<string> { "trmk" } } });
            // Reference 1 appears twice, once hidden and once visible, and reference 4 is the
            // image column. The field list below still names each field only once.
            var spalten = new List<Ferg>
            {
                new Ferg { ferg_listenreferenz = 4, ferg_sichtbar = true },
                new Ferg { ferg_listenreferenz = 1, ferg_sichtbar = false },
                new Ferg { ferg_listenreferenz = 2, ferg_sichtbar = true },
                new Ferg { ferg_listenreferenz = 3, ferg_sichtbar = true },
                new Ferg { ferg_listenreferenz = 1, ferg_sichtbar = true }
            };
            // The sais_saison filter is the only input that touches sais, and the join text is
            // expected to contain a LEFT JOIN on it.
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "sais_saison", 3) };

            ersteller.Erstelle(TestDatenbank.Parameter, filter, spalten, _Definitionen());

            Assert.Equal("aaus_bild_name, agru_anr, lief_kurz, wgru_bez", ersteller.PlatzhalterFeldListe);
            // The sort lists column ordinals, not names. The image column, which leads the field
            // list, is not among them, and only three ordinals are listed although four entries
            // are visible.
            Assert.Equal("3,4,5", ersteller.PlatzhalterOrderBy);
            Assert.Contains("JOIN dbo.aaus", ersteller.PlatzhalterJoin);
            Assert.Contains("LEFT JOIN dbo.sais", ersteller.PlatzhalterJoin);
            // Order matters in the join text: lief comes first, then trmk, then wgru, because wgru
            // depends on trmk.
            Assert.True(ersteller.PlatzhalterJoin.IndexOf("dbo.lief") < ersteller.PlatzhalterJoin.IndexOf("dbo.trmk"));
            Assert.True(ersteller.PlatzhalterJoin.IndexOf("dbo.trmk") < ersteller.PlatzhalterJoin.IndexOf("dbo.wgru"));
        }
    }
}
