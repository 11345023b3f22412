using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KernTests
    {
        private static Kdap _Kdap(int keyKund, int keyKdap, string name)
        {
            return new Kdap { kdap_mandant = 1, kdap_key_kund = keyKund, kdap_key_kdap = keyKdap, kdap_name = name, kdap_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
        }

        private static KdapMapper _MapperMit(params Kdap[] zeilen)
        {
            TestDatenbank.Neue();
            var mapper = new KdapMapper();
            foreach (Kdap zeile in zeilen) mapper.Speichere(TestDatenbank.Parameter, zeile);
            return mapper;
        }

        [Fact]
        public void Filter_verknuepft_Gruppen_mit_und_und_oder()
        {
            var mapper = _MapperMit(_Kdap(1, 1, "Anna"), _Kdap(1, 2, "Bert"), _Kdap(2, 1, "Cora"), _Kdap(2, 2, "Dora"));
            var filter = new List<Filterkriterium>
            {
                Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kdap_key_kund", 2),
                new Filterkriterium
                {
                    Filtertyp = Filtertyp.Und,
                    FilterListe = new List<Filterkriterium>
                    {
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich, "kdap_name", "Cora"),
                        Filterkriterium.FilterkriteriumFuer(Filtertyp.Oder, Operator.Gleich, "kdap_name", "Anna")
                    }
                }
            };

            var treffer = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter);

            Assert.Equal(new[] { "Cora" }, treffer.Select(k => k.kdap_name));
        }

        [Fact]
        public void Filter_mit_like_escape_in_und_null_und_eingebettete_Typen_verknuepfen_wie_die_Gruppe()
        {
            var mapper = _MapperMit(_Kdap(1, 1, "50%"), _Kdap(1, 2, "500"), _Kdap(3, 3, null));
            Func<List<Filterkriterium>, string[]> namen = f => mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, f).Select(k => k.kdap_name ?? "-").OrderBy(n => n).ToArray();

            Assert.Equal(new[] { "50%" }, namen(new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "kdap_name", "50~%") }));
            Assert.Equal(new[] { "-", "50%" }, namen(new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "kdap_key_kdap", "1, 3") }));
            Assert.Equal(new[] { "-" }, namen(new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.AndMitKlammer, Operator.IstNull, "kdap_name", null) }));
            var oderGruppe = new Filterkriterium
            {
                Filtertyp = Filtertyp.ODER,
                FilterListe = new List<Filterkriterium>
                {
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.DIREKTVERGLEICH, Operator.SelectIn, "kdap_key_kdap", "2"),
                    Filterkriterium.FilterkriteriumFuer(Filtertyp.DIREKTVERGLEICH, Operator.SelectIn, "kdap_key_kund", "3")
                }
            };
            Assert.Equal(new[] { "-", "500" }, namen(new List<Filterkriterium> { oderGruppe }));
        }

        [Fact]
        public void LoescheFuerFilter_haengt_die_Bedingung_an_und_laesst_den_Rest_stehen()
        {
            var mapper = _MapperMit(_Kdap(1, 1, "Anna"), _Kdap(1, 2, "Bert"));

            mapper.LoescheFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserAls, "kdap_key_kdap", 1) });

            Assert.Equal(new[] { "Anna" }, mapper.HoleAlle(TestDatenbank.Parameter).Select(k => k.kdap_name));
        }

        [Fact]
        public void Speichere_fuegt_neue_ein_und_aendert_gelesene()
        {
            var mapper = _MapperMit(_Kdap(1, 1, "Anna"));
            Kdap gelesen = mapper.HoleAlle(TestDatenbank.Parameter).Single();
            Assert.Equal(ElementStatus.Gespeichert, gelesen.Status);

            gelesen.kdap_name = "Anne";
            mapper.Speichere(TestDatenbank.Parameter, gelesen);

            Assert.Equal(new[] { "Anne" }, mapper.HoleAlle(TestDatenbank.Parameter).Select(k => k.kdap_name));
        }

        [Fact]
        public void Fehler_der_Schluesselfelder_und_der_Datenbank_stehen_in_den_Fehlermeldungen()
        {
            var mapper = _MapperMit();
            Kdap ohneMandant = _Kdap(1, 1, "Anna");
            ohneMandant.kdap_mandant = 0;

            mapper.Speichere(TestDatenbank.Parameter, ohneMandant);
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());
            Assert.Equal(0, TestDatenbank.Wert("SELECT COUNT(*) FROM dbo.kdap"));

            TestDatenbank.Fuehre("DROP TABLE kdap");
            mapper.Speichere(TestDatenbank.Parameter, _Kdap(1, 1, "Anna"));
            Assert.Contains("kdap", mapper.AktuelleFehlermeldungen.ToString());
        }

        [Fact]
        public void ErmittleWert_gibt_fuer_NULL_und_fehlende_Spalten_den_Vorgabewert()
        {
            TestDatenbank.Neue();
            var abfragen = new AbfragenAusfuehrer();
            using (IDataReader leser = abfragen.ErstelleReader(TestDatenbank.Parameter, "SELECT NULL AS a, 5 AS b, '2026-03-04' AS c, 2.5 AS d", new IDataParameter[0], CommandType.Text))
            {
                Assert.True(leser.Read());
                Assert.Null(abfragen.ErmittleWert<int?>(leser, "a"));
                Assert.Equal(0, abfragen.ErmittleWert<int>(leser, "a"));
                Assert.Equal(0, abfragen.ErmittleWert<short>(leser, "fehlt"));
                Assert.Equal((byte)5, abfragen.ErmittleWert<byte>(leser, "B"));
                Assert.Equal(new DateTime(2026, 3, 4), abfragen.ErmittleWert<DateTime>(leser, "c"));
                Assert.Equal(2.5m, abfragen.ErmittleWert<decimal?>(leser, "d"));
                Assert.True(abfragen.IstDieSpalteEnthalten("d"));
                Assert.False(abfragen.IstDieSpalteEnthalten("e"));
            }
        }
    }
}
