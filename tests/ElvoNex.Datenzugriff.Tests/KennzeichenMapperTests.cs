/*
 * Runs one save, read, filter, change and delete sequence over many code-table mappers whose rows
 * carry a text code, using reflection and a column naming pattern. Mapper lists one case per
 * mapper. _Fall wraps each generic mapper into a plain action, so a single theory can run all of
 * them. _PruefeMapper derives the table prefix from the code column, builds rows with _Zeile and
 * reads them back with _Wert. It uses _HatStatement to skip the short-list and delete-by-filter
 * checks for a mapper that has no such statement. Optional danach checks run afterwards on the
 * rows _PruefeMapper leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Mapper mit Kennzeichen (mit laufendem Schlüssel oder dem Kennzeichen als Schlüssel): speichern, lesen,
    /// filtern, ändern, löschen, Kurzliste und Löschen für Filter, wo der Mapper sie hat, und das nächste freie Kennzeichen.
    /// </summary>
    public class KennzeichenMapperTests
    {
        /// <summary>
        /// The timestamp includes seconds, so the editdat read-back must match to the second.
        /// </summary>
        private static readonly DateTime _Datum = new DateTime(2026, 3, 4, 5, 6, 7);

        private static ServerParameter P => TestDatenbank.Parameter;

        /// <summary>
        /// Each case names the code column; mitKey marks tables that also carry a running
        /// prefix_key_prefix column, whose inserted value the mapper reports.
        /// </summary>
        public static IEnumerable<object[]> Mapper => new List<object[]>
        {
            _Fall(() => new AbsaMapper(), "absa_absa"),
            _Fall(() => new AnlaMapper(), "anla_anla", true),
            _Fall(() => new BeigMapper(), "beig_eigenschaft"),
            _Fall(() => new BranMapper(), "bran_branche"),
            _Fall(() => new BreiMapper(), "brei_brei", true),
            _Fall(() => new BugrMapper(), "bugr_grund"),
            _Fall(() => new EinlMapper(), "einl_einl", true),
            _Fall(() => new ErleMapper(), "erle_erlebnis"),
            _Fall(() => new FarbMapper(), "farb_farbe"),
            _Fall(() => new FormMapper(), "form_form"),
            _Fall(() => new FuttMapper(), "futt_futter"),
            _Fall(() => new GutaMapper(), "guta_nummer", true),
            _Fall(() => new HochMapper(), "hoch_hoch", true),
            _Fall(() => new KondMapper(), "kond_kond", true),
            _Fall(() => new KrkaMapper(), "krka_kartentyp"),
            _Fall(() => new LageMapper(), "lage_lagerplatz"),
            _Fall(() => new MatrMapper(), "matr_matr"),
            _Fall(() => new NaenMapper(), "naen_naen", true),
            _Fall(() => new NamaMapper(), "nama_nama", true),
            _Fall(() => new NaplMapper(), "napl_napl", true),
            _Fall(() => new NaprMapper(), "napr_napr", true),
            _Fall(() => new NaveMapper(), "nave_nave", true),
            _Fall(() => new OfarMapper(), "ofar_ofar", true),
            _Fall(() => new OkatMapper(), "okat_okat", true),
            _Fall(() => new OmatMapper(), "omat_omat", true),
            _Fall(() => new ReduMapper(), "redu_redgru"),
            _Fall(() => new ReerMapper(), "reer_reer", danach: m =>
            {
                // Geä* can match only through the changed description of code 5. With a cap of 2,
                // * must give 1 and 5, so code 3 of mandant 2 must not show up.
                Assert.Equal(new[] { "5" }, m.HoleSuchergebnis(P, "Geä*", 10).Select(r => r.reer_reer));
                Assert.Equal(new[] { "1", "5" }, m.HoleSuchergebnis(P, "*", 2).Select(r => r.reer_reer));
            }),
            _Fall(() => new ReklMapper(), "rekl_reklgru", danach: m => Assert.Equal(new[] { "A1" }, m.HoleSuchergebnis(P, "A?", 10).Select(r => r.rekl_reklgru))),
            _Fall(() => new RelaMapper(), "rela_rela"),
            _Fall(() => new RemaMapper(), "rema_rema"),
            _Fall(() => new RevaMapper(), "reva_reva", danach: m =>
            {
                // Code 5 carries the changed description, and code 2 was deleted, so loading it
                // must give null.
                Assert.Equal("Geändert", ((RevaMapper)m).LadeVersandart(P, "5").reva_bez);
                Assert.Null(((RevaMapper)m).LadeVersandart(P, "2"));
            }),
            _Fall(() => new RisiMapper(), "risi_risiko"),
            _Fall(() => new ServMapper(), "serv_serv", true),
            _Fall(() => new StkzMapper(), "stkz_stkz", true),
            _Fall(() => new TiefMapper(), "tief_tief", true),
            _Fall(() => new VersMapper(), "vers_vers"),
            _Fall(() => new WassMapper(), "wass_wass", true),
            _Fall(() => new WeitMapper(), "weit_weite")
        };

        /// <summary>
        /// zeile only names the case in the test output; pruefe holds the whole check.
        /// </summary>
        [Theory]
        [MemberData(nameof(Mapper))]
        public void Kennzeichen_pflegen_und_naechstes_freies_Kennzeichen(string zeile, Action pruefe)
        {
            // The reset comes first because the counts, the inserted key 4 and the next free code
            // 3 all assume that only this case's rows exist.
            TestDatenbank.Neue();
            pruefe();
        }

        /// <summary>
        /// The mapper is created inside the returned action, so it only comes into being when the
        /// theory runs it, after the database reset.
        /// </summary>
        private static object[] _Fall<T>(Func<DatenMapper<T>> erzeuge, string kennzeichenSpalte, bool mitKey = false, Action<DatenMapper<T>> danach = null) where T : class, IAbbildung, new()
        {
            return new object[] { typeof(T).Name, (Action)(() =>
            {
                DatenMapper<T> mapper = erzeuge();
                _PruefeMapper(mapper, kennzeichenSpalte, mitKey);
                danach?.Invoke(mapper);
            }) };
        }

        /// <summary>
        /// Sets each column by the pattern prefix_mandant, prefix_key_prefix, prefix_bez and so on.
        /// A property that T lacks is skipped, so tables without a key, memo or description still
        /// get a valid row.
        /// </summary>
        private static T _Zeile<T>(string k, string kennzeichenSpalte, int key, string kennzeichen, string bez) where T : IAbbildung, new()
        {
            var zeile = new T { Status = ElementStatus.Neu };
            void Setze(string name, object wert)
            {
                var eigenschaft = typeof(T).GetProperty(name);
                if (eigenschaft != null)
                {
                    // Converts to the property type, unwrapping Nullable, so an int key such as 3
                    // can land in a short, decimal or int? property.
                    eigenschaft.SetValue(zeile, Convert.ChangeType(wert, Nullable.GetUnderlyingType(eigenschaft.PropertyType) ?? eigenschaft.PropertyType));
                }
            }
            Setze(k + "_mandant", 1);
            Setze(k + "_key_" + k, key);
            Setze(kennzeichenSpalte, kennzeichen);
            Setze(k + "_bez", bez);
            Setze(k + "_memo", "Memo " + kennzeichen);
            Setze(k + "_editor", 7);
            Setze(k + "_editdat", _Datum);
            return zeile;
        }

        private static object _Wert(object zeile, string name)
        {
            // GetProperty gives null for an unknown name, so a misspelt column name fails here
            // with a NullReferenceException.
            return zeile.GetType().GetProperty(name).GetValue(zeile);
        }

        private static bool _HatStatement<T>(DatenMapper<T> mapper, string feld) where T : class, IAbbildung
        {
            // Reads a private statement field declared on DatenMapper<T>; a null value means the
            // concrete mapper set no such statement.
            return typeof(DatenMapper<T>).GetField(feld, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(mapper) != null;
        }

        /// <summary>
        /// Speichert die Kennzeichen 1, 2, 5 und A1, prüft Lesen, Filter, nächstes Kennzeichen, Ändern und Löschen.
        /// </summary>
        private static void _PruefeMapper<T>(DatenMapper<T> mapper, string kennzeichenSpalte, bool mitKey) where T : class, IAbbildung, new()
        {
            ServerParameter p = TestDatenbank.Parameter;
            // The prefix is the text before the first underscore, for example guta_nummer gives
            // guta; the prefix also names the table and the other columns.
            string k = kennzeichenSpalte.Substring(0, kennzeichenSpalte.IndexOf('_'));
            // HoleNeuesKennzeichen is not a member of DatenMapper<T>, so it is bound at run time
            // on the concrete mapper.
            Func<string> neuesKennzeichen = () => ((dynamic)mapper).HoleNeuesKennzeichen(p);
            var kennzeichen = new[] { "1", "2", "5", "A1" };
            for (int i = 0; i < kennzeichen.Length; i++)
            {
                // Keys run from 1 to 4 in save order, so code 5 gets key 3.
                mapper.Speichere(p, _Zeile<T>(k, kennzeichenSpalte, i + 1, kennzeichen[i], "Bez " + kennzeichen[i]));
                Assert.False(mapper.AktuelleFehlermeldungen.HatFehler(), mapper.AktuelleFehlermeldungen.ToString());
            }
            if (mitKey)
            {
                // The last save is A1 with key 4, which the mapper reports as the inserted key.
                Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            }
            // A row of mandant 2 with code 3 is written without the mapper; reading all rows and
            // the next free code must both ignore it.
            TestDatenbank.Fuehre("INSERT INTO dbo." + k + " (" + k + "_mandant, " + kennzeichenSpalte + ", " + k + "_bez, " + k + "_editor, " + k + "_editdat) VALUES (2, '3', 'Anderer Mandant', 1, '2026-01-01')");

            List<T> gelesen = mapper.HoleAlle(p).OrderBy(z => (string)_Wert(z, kennzeichenSpalte)).ToList();
            // Four codes come back, not five, so HoleAlle only reads mandant 1.
            Assert.Equal(kennzeichen, gelesen.Select(z => (string)_Wert(z, kennzeichenSpalte)));
            Assert.Equal(("Bez 5", (short)7, _Datum), ((string)_Wert(gelesen[2], k + "_bez"), (short)_Wert(gelesen[2], k + "_editor"), (DateTime)_Wert(gelesen[2], k + "_editdat")));
            if (mitKey)
            {
                Assert.Equal(3, (int)_Wert(gelesen[2], k + "_key_" + k));
            }

            // With 1, 2 and 5 taken, 3 is the lowest free code, even though mandant 2 has a row
            // with code 3.
            Assert.Equal("3", neuesKennzeichen());

            T fuenf = mapper.HoleAlleFuerFilter(p, TestDatenbank.Filter(kennzeichenSpalte, "5")).Single();
            typeof(T).GetProperty(k + "_bez").SetValue(fuenf, "Geändert");
            // Status Geaendert makes Speichere change the existing row; the later read shows three
            // rows, one of them with the new description.
            fuenf.Status = ElementStatus.Geaendert;
            mapper.Speichere(p, fuenf);
            Assert.False(mapper.AktuelleFehlermeldungen.HatFehler(), mapper.AktuelleFehlermeldungen.ToString());

            // gelesen[1] is code 2, so after the delete 2 is the lowest free code again.
            mapper.Loesche(p, gelesen[1]);
            List<T> rest = mapper.HoleAlle(p).OrderBy(z => (string)_Wert(z, kennzeichenSpalte)).ToList();
            Assert.Equal(new[] { "1", "5", "A1" }, rest.Select(z => (string)_Wert(z, kennzeichenSpalte)));
            Assert.Equal("Geändert", (string)_Wert(rest[1], k + "_bez"));
            Assert.Equal("2", neuesKennzeichen());

            if (_HatStatement(mapper, "_SqlSelectKurzliste"))
            {
                // Three rows are left: 1, 5 and A1.
                Assert.Equal(3, mapper.HoleKurzliste(p).Count);
            }
            if (_HatStatement(mapper, "_SqlDeleteFuerFilter"))
            {
                // Deleting A1 by filter leaves 1 and 5.
                mapper.LoescheFuerFilter(p, TestDatenbank.Filter(kennzeichenSpalte, "A1"));
                Assert.Equal(2, mapper.HoleAlle(p).Count);
            }
        }
    }
}
