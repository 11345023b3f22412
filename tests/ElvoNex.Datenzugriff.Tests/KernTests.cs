/*
 * Covers behaviour shared by the mappers. It tests how filter lists become conditions, delete by
 * filter, the rejection of invalid key fields, a database error on save, and AbfragenAusfuehrer
 * reading typed values from a reader. Most tests start from _MapperMit, which resets the database
 * and saves the given rows, so each test sees only its own data. Schluesselfehler pairs each
 * mapper with an invalid row and with the table that must still be empty afterwards.
 */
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
        private static ServerParameter P => TestDatenbank.Parameter;

        /// <summary>
        /// Builds a new Kdap for mandant 1; only the customer key, the contact key and the name
        /// vary between tests.
        /// </summary>
        private static Kdap _Kdap(int keyKund, int keyKdap, string name)
        {
            return new Kdap { kdap_mandant = 1, kdap_key_kund = keyKund, kdap_key_kdap = keyKdap, kdap_name = name, kdap_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
        }

        /// <summary>
        /// The reset happens here, so calling it with no rows gives a mapper on an empty database.
        /// </summary>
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
            // Anna and Bert belong to customer 1, Cora and Dora to customer 2.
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

            // The group's two Oder entries are joined to each other, and the group as a whole is
            // joined by Und. The condition reads customer 2 and (Cora or Anna); Anna fails the
            // customer test, which leaves only Cora.
            var treffer = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter);

            Assert.Equal(new[] { "Cora" }, treffer.Select(k => k.kdap_name));
        }

        [Fact]
        public void Filter_mit_like_escape_in_und_null_und_eingebettete_Typen_verknuepfen_wie_die_Gruppe()
        {
            // Three rows: the name 50%, the name 500, and a row with no name, which namen lists as
            // a dash.
            var mapper = _MapperMit(_Kdap(1, 1, "50%"), _Kdap(1, 2, "500"), _Kdap(3, 3, null));
            Func<List<Filterkriterium>, string[]> namen = f => mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, f).Select(k => k.kdap_name ?? "-").OrderBy(n => n).ToArray();

            // The tilde escapes the percent sign, so the pattern means the literal text 50% and
            // does not match 500.
            Assert.Equal(new[] { "50%" }, namen(new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "kdap_name", "50~%") }));
            // SelectIn takes a comma-separated list in one string; keys 1 and 3 select 50% and the
            // unnamed row.
            Assert.Equal(new[] { "-", "50%" }, namen(new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.SelectIn, "kdap_key_kdap", "1, 3") }));
            // IstNull needs no value; only the row without a name matches.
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
            // The DIREKTVERGLEICH entries are joined by their group's ODER: contact key 2 gives
            // 500, and customer 3 gives the unnamed row.
            Assert.Equal(new[] { "-", "500" }, namen(new List<Filterkriterium> { oderGruppe }));
        }

        [Fact]
        public void LoescheFuerFilter_haengt_die_Bedingung_an_und_laesst_den_Rest_stehen()
        {
            var mapper = _MapperMit(_Kdap(1, 1, "Anna"), _Kdap(1, 2, "Bert"));

            // Only Bert has a kdap_key_kdap greater than 1. Anna must survive, so the filter
            // narrows the delete instead of removing every row.
            mapper.LoescheFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.GroesserAls, "kdap_key_kdap", 1) });

            Assert.Equal(new[] { "Anna" }, mapper.HoleAlle(TestDatenbank.Parameter).Select(k => k.kdap_name));
        }

        /// <summary>
        /// Each case is a label, a function that tries a save and returns the mapper's error
        /// object, and the table that must stay empty. The invalid values include a mandant or key
        /// of 0 and a key text that is blank, empty or null. The Aaus and Ferg cases are built by
        /// hand because they call AktualisiereBildnamen and SpeichereListe instead of Speichere.
        /// </summary>
        public static IEnumerable<object[]> Schluesselfehler => new List<object[]>
        {
            _Schluesselfehler(() => new KdapMapper(), _Kdap(1, 1, "Anna").Mit(k => k.kdap_mandant = 0), "kdap"),
            _Schluesselfehler(() => new AausMapper(), StammdatenAArtikelTests.NeueAusfuehrung(10, 0), "aaus"),
            new object[] { "Aaus.AktualisiereBildnamen", (Func<FehlerObjekt>)(() => new AausMapper().AktualisiereBildnamen(P, new List<Aaus> { StammdatenAArtikelTests.NeueAusfuehrung(10, 0) })), "aaus" },
            _Schluesselfehler(() => new AbsaMapper(), new Absa { absa_mandant = 1, absa_absa = " ", Status = ElementStatus.Neu }, "absa"),
            _Schluesselfehler(() => new AdreMapper(), StammdatenAAdresseTests.NeueAdresse(10, 0, "Anna", "1", "X"), "adre"),
            _Schluesselfehler(() => new BranMapper(), new Bran { bran_mandant = 1, bran_branche = " ", bran_bez = "ohne", Status = ElementStatus.Neu }, "bran"),
            _Schluesselfehler(() => new BugrMapper(), new Bugr { bugr_mandant = 0, bugr_grund = "1", Status = ElementStatus.Neu }, "bugr"),
            _Schluesselfehler(() => new CeinMapper(), CeinMapperTests._Einstellung("HomeKachelWetter", 1, "x").Mit(c => c.cein_formular = ""), "cein"),
            new object[] { "Ferg.SpeichereListe", (Func<FehlerObjekt>)(() =>
            {
                var mapper = new FergMapper();
                // SpeichereListe saves a whole list with the first entry's ferg_reihenfolge set to
                // 0; the errors are read from AktuelleFehlermeldungen afterwards.
                mapper.SpeichereListe(FergMapperTests._IposNl, FergMapperTests._Liste(-1, "Artikel", "Einkauf", 10).Mit(l => l[0].ferg_reihenfolge = 0));
                return mapper.AktuelleFehlermeldungen;
            }), "ferg" },
            _Schluesselfehler(() => new FiliMapper(), FiliMapperTests._Filiale(1, 10, "Kiel", null).Mit(f => f.fili_mandant = 0), "fili"),
            _Schluesselfehler(() => new FuntMapper(), new Funt { funt_fkat = "1", funt_ferl = "", funt_fhpt = "10", funt_funt = "1", funt_bez = "ohne Erlebnis", Status = ElementStatus.Neu }, "funt"),
            _Schluesselfehler(() => new FurnMapper(), new Furn { furn_mandant = 1, furn_furnitur = 0, furn_bez = "ohne", Status = ElementStatus.Neu }, "furn"),
            _Schluesselfehler(() => new FuttMapper(), new Futt { futt_mandant = 1, futt_futter = null, futt_bez = "ohne", Status = ElementStatus.Neu }, "futt"),
            _Schluesselfehler(() => new GebeMapper(), new Gebe { gebe_key_gebe = 0, gebe_mandant = 1, Status = ElementStatus.Neu }, "gebe"),
            _Schluesselfehler(() => new GrgaMapper(), new Grga { grga_mandant = 1, grga_gg = " ", Status = ElementStatus.Neu }, "grga"),
            _Schluesselfehler(() => new GrpsMapper(), new Grps { grps_mandant = 1, grps_gg = "G1", grps_pos_ref = 0, Status = ElementStatus.Neu }, "grps"),
            _Schluesselfehler(() => new KassMapper(), new Kass { kass_mandant = 1, kass_kasse = 0, Status = ElementStatus.Neu }, "kass"),
            _Schluesselfehler(() => new KrkaMapper(), new Krka { krka_mandant = 1, krka_kartentyp = " ", Status = ElementStatus.Neu }, "krka"),
            _Schluesselfehler(() => new LageMapper(), new Lage { lage_mandant = 1, lage_lagerplatz = "", Status = ElementStatus.Neu }, "lage"),
            _Schluesselfehler(() => new MandMapper(), new Mand { mand_mandant = 0, mand_kurz = "Ohne", Status = ElementStatus.Neu }, "mand"),
            _Schluesselfehler(() => new MwstMapper(), new Mwst { mwst_mandant = 1, mwst_key_mwkz = 1, mwst_land = " ", Status = ElementStatus.Neu }, "mwst"),
            _Schluesselfehler(() => new RabfMapper(), new Rabf { rabf_mandant = 1, rabf_typ = "A", rabf_posnr = 0, Status = ElementStatus.Neu }, "rabf"),
            _Schluesselfehler(() => new SaisMapper(), new Sais { sais_mandant = 1, sais_key_saison = 0, Status = ElementStatus.Neu }, "sais"),
            _Schluesselfehler(() => new ShfvMapper(), new Shfv { shfv_mandant = 1, shfv_art = 1, shfv_rang = 0, shfv_key_shop = 1, Status = ElementStatus.Neu }, "shfv"),
            _Schluesselfehler(() => new ShopMapper(), new Shop { shop_mandant = 1, shop_key_shop = 0, Status = ElementStatus.Neu }, "shop"),
            _Schluesselfehler(() => new SohlMapper(), new Sohl { sohl_mandant = 1, sohl_sohle = " ", Status = ElementStatus.Neu }, "sohl"),
            _Schluesselfehler(() => new SpraMapper(), new Spra { spra_mandant = 1, spra_spr = " ", Status = ElementStatus.Neu }, "spra"),
            _Schluesselfehler(() => new StandardwertMapper(), new Standardwert { stand_bez = "Filiale", stand_control = "cbo", stand_editor = -1, stand_mandant = 1, Status = ElementStatus.Neu }, "stand"),
            _Schluesselfehler(() => new StkzMapper(), new Stkz { stkz_mandant = 0, stkz_key_stkz = 1, Status = ElementStatus.Neu }, "stkz"),
            _Schluesselfehler(() => new TaskMapper(), new Task { task_mandant = 1, task_vorgang = 0, Status = ElementStatus.Neu }, "task"),
            _Schluesselfehler(() => new TrbeMapper(), new Trbe { trbe_mandant = 1, trbe_key_aaus = 1, trbe_pos_ref = 0, Status = ElementStatus.Neu }, "trbe"),
            _Schluesselfehler(() => new TrmkMapper(), new Trmk { trmk_mandant = 1, trmk_trademark = null, Status = ElementStatus.Neu }, "trmk"),
            _Schluesselfehler(() => new UsvrMapper(), new Usvr { usvr_login = "", Status = ElementStatus.Neu }, "usvr"),
            _Schluesselfehler(() => new VereMapper(), new Vere { vere_mandant = 1, vere_verein = null, Status = ElementStatus.Neu }, "vere"),
            _Schluesselfehler(() => new VersioniposMapper(), new Versionipos { versionipos_hauptversion = 1, versionipos_unterversion = 0, versionipos_revision = 1, Status = ElementStatus.Neu }, "versionipos"),
            _Schluesselfehler(() => new WaerMapper(), new Waer { waer_mandant = 0, waer_waer = "EUR", Status = ElementStatus.Neu }, "waer"),
            _Schluesselfehler(() => new WgruMapper(), new Wgru { wgru_mandant = 1, wgru_warengrp = "", Status = ElementStatus.Neu }, "wgru"),
            _Schluesselfehler(() => new ZaarMapper(), new Zaar { zaar_mandant = 1, zaar_zahlungsart = 0, Status = ElementStatus.Neu }, "zaar")
        };

        /// <summary>
        /// The mapper is created inside the function, so it only exists once the theory has reset
        /// the database.
        /// </summary>
        private static object[] _Schluesselfehler<T>(Func<DatenMapper<T>> erzeuge, T element, string tabelle) where T : class, IAbbildung
        {
            return new object[] { typeof(T).Name, (Func<FehlerObjekt>)(() =>
            {
                DatenMapper<T> mapper = erzeuge();
                mapper.Speichere(P, element);
                return mapper.AktuelleFehlermeldungen;
            }), tabelle };
        }

        [Theory]
        [MemberData(nameof(Schluesselfehler))]
        public void Ungueltige_Schluesselfelder_werden_gemeldet_und_nichts_geschrieben(string zeile, Func<FehlerObjekt> speichere, string tabelle)
        {
            TestDatenbank.Neue();

            // zeile is passed as the assertion message, so a failure names the case.
            Assert.True(speichere().HatFehler(), zeile);
            // Convert.ToInt64 accepts whatever integer type COUNT(*) comes back as; a count of
            // zero shows that the rejected save wrote nothing.
            Assert.Equal(0L, Convert.ToInt64(TestDatenbank.Wert("SELECT COUNT(*) FROM dbo." + tabelle)));
        }

        [Fact]
        public void Datenbankfehler_beim_Speichern_steht_in_den_Fehlermeldungen()
        {
            var mapper = _MapperMit();
            // Dropping the table makes the insert fail in the database rather than in the mapper's
            // own checks.
            TestDatenbank.Fuehre("DROP TABLE kdap");

            mapper.Speichere(P, _Kdap(1, 1, "Anna"));

            // Speichere must not throw here; the recorded error text is expected to contain the
            // table name.
            Assert.Contains("kdap", mapper.AktuelleFehlermeldungen.ToString());
        }

        [Fact]
        public void ErmittleWert_gibt_fuer_NULL_und_fehlende_Spalten_den_Vorgabewert()
        {
            TestDatenbank.Neue();
            var abfragen = new AbfragenAusfuehrer();
            // A literal SELECT gives one row holding a NULL, an int, a date string and a decimal,
            // without touching any table.
            using (IDataReader leser = abfragen.ErstelleReader(TestDatenbank.Parameter, "SELECT NULL AS a, 5 AS b, '2026-03-04' AS c, 2.5 AS d", new IDataParameter[0], CommandType.Text))
            {
                Assert.True(leser.Read());
                // NULL gives null for a nullable type, and the type's default of 0 otherwise.
                Assert.Null(abfragen.ErmittleWert<int?>(leser, "a"));
                Assert.Equal(0, abfragen.ErmittleWert<int>(leser, "a"));
                // A column that is not in the result also gives the default instead of an error.
                Assert.Equal(0, abfragen.ErmittleWert<short>(leser, "fehlt"));
                // Column B finds b, so the name lookup ignores case, and the int 5 is converted to
                // byte.
                Assert.Equal((byte)5, abfragen.ErmittleWert<byte>(leser, "B"));
                // The date text is converted to DateTime, and 2.5 is converted to decimal below.
                Assert.Equal(new DateTime(2026, 3, 4), abfragen.ErmittleWert<DateTime>(leser, "c"));
                Assert.Equal(2.5m, abfragen.ErmittleWert<decimal?>(leser, "d"));
                // IstDieSpalteEnthalten takes no reader; it is expected to answer for the columns
                // of the reader just used.
                Assert.True(abfragen.IstDieSpalteEnthalten("d"));
                Assert.False(abfragen.IstDieSpalteEnthalten("e"));
            }
        }
    }
}
