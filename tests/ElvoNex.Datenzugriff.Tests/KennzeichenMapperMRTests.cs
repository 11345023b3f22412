using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Mapper mit Kennzeichen (Naen … Omat mit laufendem Schlüssel, Matr … Risi mit dem Kennzeichen als Schlüssel):
    /// speichern, lesen, filtern, ändern, löschen und das nächste freie Kennzeichen ermitteln.
    /// </summary>
    public class KennzeichenMapperMRTests
    {
        private static readonly DateTime _Datum = new DateTime(2026, 3, 4, 5, 6, 7);

        private static T _Zeile<T>(string k, string kennzeichenSpalte, int key, string kennzeichen, string bez) where T : IAbbildung, new()
        {
            var zeile = new T { Status = ElementStatus.Neu };
            void Setze(string name, object wert)
            {
                var eigenschaft = typeof(T).GetProperty(name);
                if (eigenschaft != null)
                {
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
            return zeile.GetType().GetProperty(name).GetValue(zeile);
        }

        /// <summary>
        /// Speichert die Kennzeichen 1, 2, 5 und A1, prüft Lesen, Filter, nächstes Kennzeichen, Ändern und Löschen.
        /// </summary>
        private static void _PruefeMapper<T>(DatenMapper<T> mapper, string k, string kennzeichenSpalte, bool mitKey, Func<string> neuesKennzeichen) where T : class, IAbbildung, new()
        {
            ServerParameter p = TestDatenbank.Parameter;
            var kennzeichen = new[] { "1", "2", "5", "A1" };
            for (int i = 0; i < kennzeichen.Length; i++)
            {
                mapper.Speichere(p, _Zeile<T>(k, kennzeichenSpalte, i + 1, kennzeichen[i], "Bez " + kennzeichen[i]));
                Assert.False(mapper.AktuelleFehlermeldungen.HatFehler(), mapper.AktuelleFehlermeldungen.ToString());
            }
            if (mitKey)
            {
                Assert.Equal("4", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            }
            TestDatenbank.Fuehre("INSERT INTO dbo." + k + " (" + k + "_mandant, " + kennzeichenSpalte + ", " + k + "_bez, " + k + "_editor, " + k + "_editdat) VALUES (2, '3', 'Anderer Mandant', 1, '2026-01-01')");

            List<T> gelesen = mapper.HoleAlle(p).OrderBy(z => (string)_Wert(z, kennzeichenSpalte)).ToList();
            Assert.Equal(kennzeichen, gelesen.Select(z => (string)_Wert(z, kennzeichenSpalte)));
            Assert.Equal(("Bez 5", (short)7, _Datum), ((string)_Wert(gelesen[2], k + "_bez"), (short)_Wert(gelesen[2], k + "_editor"), (DateTime)_Wert(gelesen[2], k + "_editdat")));
            if (mitKey)
            {
                Assert.Equal(3, (int)_Wert(gelesen[2], k + "_key_" + k));
            }

            Assert.Equal("3", neuesKennzeichen());

            T fuenf = mapper.HoleAlleFuerFilter(p, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, kennzeichenSpalte, "5") }).Single();
            typeof(T).GetProperty(k + "_bez").SetValue(fuenf, "Geändert");
            fuenf.Status = ElementStatus.Geaendert;
            mapper.Speichere(p, fuenf);
            Assert.False(mapper.AktuelleFehlermeldungen.HatFehler(), mapper.AktuelleFehlermeldungen.ToString());

            mapper.Loesche(p, gelesen[1]);
            List<T> rest = mapper.HoleAlle(p).OrderBy(z => (string)_Wert(z, kennzeichenSpalte)).ToList();
            Assert.Equal(new[] { "1", "5", "A1" }, rest.Select(z => (string)_Wert(z, kennzeichenSpalte)));
            Assert.Equal("Geändert", (string)_Wert(rest[1], k + "_bez"));
            Assert.Equal("2", neuesKennzeichen());
        }

        [Fact]
        public void Naen_Nama_Napl_Napr_Nave_Ofar_Okat_Omat_pflegen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            var naen = new NaenMapper();
            _PruefeMapper(naen, "naen", "naen_naen", true, () => naen.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var nama = new NamaMapper();
            _PruefeMapper(nama, "nama", "nama_nama", true, () => nama.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var napl = new NaplMapper();
            _PruefeMapper(napl, "napl", "napl_napl", true, () => napl.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var napr = new NaprMapper();
            _PruefeMapper(napr, "napr", "napr_napr", true, () => napr.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var nave = new NaveMapper();
            _PruefeMapper(nave, "nave", "nave_nave", true, () => nave.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var ofar = new OfarMapper();
            _PruefeMapper(ofar, "ofar", "ofar_ofar", true, () => ofar.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var okat = new OkatMapper();
            _PruefeMapper(okat, "okat", "okat_okat", true, () => okat.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var omat = new OmatMapper();
            _PruefeMapper(omat, "omat", "omat_omat", true, () => omat.HoleNeuesKennzeichen(TestDatenbank.Parameter));
        }

        [Fact]
        public void Matr_Redu_Reer_Rekl_Rela_Rema_Reva_Risi_pflegen_und_neues_Kennzeichen()
        {
            TestDatenbank.Neue();
            var matr = new MatrMapper();
            _PruefeMapper(matr, "matr", "matr_matr", false, () => matr.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var redu = new ReduMapper();
            _PruefeMapper(redu, "redu", "redu_redgru", false, () => redu.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var reer = new ReerMapper();
            _PruefeMapper(reer, "reer", "reer_reer", false, () => reer.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Assert.Equal(new[] { "5" }, reer.HoleSuchergebnis(TestDatenbank.Parameter, "Geä*", 10).Select(r => r.reer_reer));
            Assert.Equal(new[] { "1", "5" }, reer.HoleSuchergebnis(TestDatenbank.Parameter, "*", 2).Select(r => r.reer_reer));
            var rekl = new ReklMapper();
            _PruefeMapper(rekl, "rekl", "rekl_reklgru", false, () => rekl.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Assert.Equal(new[] { "A1" }, rekl.HoleSuchergebnis(TestDatenbank.Parameter, "A?", 10).Select(r => r.rekl_reklgru));
            var rela = new RelaMapper();
            _PruefeMapper(rela, "rela", "rela_rela", false, () => rela.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var rema = new RemaMapper();
            _PruefeMapper(rema, "rema", "rema_rema", false, () => rema.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            var reva = new RevaMapper();
            _PruefeMapper(reva, "reva", "reva_reva", false, () => reva.HoleNeuesKennzeichen(TestDatenbank.Parameter));
            Assert.Equal("Geändert", reva.LadeVersandart(TestDatenbank.Parameter, "5").reva_bez);
            Assert.Null(reva.LadeVersandart(TestDatenbank.Parameter, "2"));
            var risi = new RisiMapper();
            _PruefeMapper(risi, "risi", "risi_risiko", false, () => risi.HoleNeuesKennzeichen(TestDatenbank.Parameter));
        }
    }
}
