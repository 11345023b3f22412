/*
 * Checks DatenMapperFabrik by reflection. Every non-public static field whose single generic
 * argument is a mapper interface yields one theory case: the mapper is created, every table of the
 * SQLite test database gets one row, and reading must return something. Further tests check that
 * Reset restores a replaced factory field, that query, booking and database services come from the
 * factory, and that option 5010 switches the overload with parameters to another set of mapper
 * types. Reset must precede each creation, because the fields are static and shared between tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class DatenMapperFabrikTests
    {
        /// <summary>
        /// Die Mapper, die die Fabrik ohne Parameter erzeugt; ArtikelEigenschaftenMapper hat kein Lese-Statement.
        /// </summary>
        public static IEnumerable<object[]> RegistrierteMapper()
        {
            // Each field must have exactly one generic type argument (such as Func<IServMapper>),
            // or Single throws and the data source fails. Only interfaces that extend
            // IDatenMapper<> pass, and Distinct drops interfaces registered by more than one
            // field.
            return typeof(DatenMapperFabrik).GetFields(BindingFlags.Static | BindingFlags.NonPublic)
                .Select(f => f.FieldType.GetGenericArguments().Single())
                .Where(t => t.GetInterfaces().Any(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDatenMapper<>)))
                .Where(t => t != typeof(IArtikelEigenschaftenMapper))
                .Distinct()
                .Select(t => new object[] { t });
        }

        /// <summary>
        /// The parameterless Erzeuge&lt;T&gt; is called by reflection because the interface is only
        /// known at run time; Type.EmptyTypes picks this overload over the one taking parameters
        /// and database access.
        /// </summary>
        private static object _Erzeuge(Type schnittstelle)
        {
            return typeof(DatenMapperFabrik).GetMethod(nameof(DatenMapperFabrik.Erzeuge), Type.EmptyTypes).MakeGenericMethod(schnittstelle).Invoke(null, null);
        }

        /// <summary>
        /// Füllt jede Tabelle mit einer Zeile des Mandanten 1, deren Spalten alle denselben Wert ihres Typs haben,
        /// so dass auch die Joins der Mapper aufeinander passen.
        /// </summary>
        private static void _FuelleAlleTabellen()
        {
            // Reads all table names but skips those starting with "__", such as __prozeduraufrufe,
            // and SQLite's own sqlite_ tables. The '~' escape is needed because '_' is a LIKE
            // wildcard.
            foreach (var tabelle in TestDatenbank.Lies("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE '~_~_%' ESCAPE '~' AND name NOT LIKE 'sqlite~_%' ESCAPE '~'").Select(z => (string)z["name"]))
            {
                var spalten = TestDatenbank.Lies($"PRAGMA table_info([{tabelle}])");
                // Maps each declared type to one literal: types containing "char" or "text" get
                // '1', types starting with "date" or containing "time" get a fixed timestamp, and
                // all others get 1. For example, nvarchar(20) gives '1' and datetime gives the
                // timestamp, so key columns of all tables match.
                var werte = spalten.Select(s => ((string)s["type"]).ToLowerInvariant()).Select(t =>
                    t.Contains("char") || t.Contains("text") ? "'1'" : t.StartsWith("date") || t.Contains("time") ? "'2026-01-01 00:00:00.000'" : "1").ToList();
                for (int i = 0; i < spalten.Count; i++)
                {
                    // deldat columns stay NULL so the rows count as not deleted and are not
                    // filtered out by reads.
                    if (((string)spalten[i]["name"]).Contains("deldat")) werte[i] = "NULL";
                }
                TestDatenbank.Fuehre($"INSERT INTO [{tabelle}] ({string.Join(", ", spalten.Select(s => "[" + s["name"] + "]"))}) VALUES ({string.Join(", ", werte)})");
            }
        }

        [Theory]
        [MemberData(nameof(RegistrierteMapper))]
        public void Jeder_registrierte_Mapper_liest_die_Zeilen_seiner_Tabelle(Type schnittstelle)
        {
            TestDatenbank.Neue();
            // Reset undoes any factory fields that other tests replaced.
            DatenMapperFabrik.Reset();
            object mapper = _Erzeuge(schnittstelle);
            // The row type is the argument of the first IDatenMapper<> among the interface's base
            // interfaces or the interface itself; HoleAlle is called on that closed type.
            Type zeile = schnittstelle.GetInterfaces().Concat(new[] { schnittstelle }).First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IDatenMapper<>)).GetGenericArguments()[0];
            // The created class must be named like the interface without its leading "I".
            Assert.Equal(schnittstelle.Name.Substring(1), mapper.GetType().Name);
            _FuelleAlleTabellen();

            // The iszu user and password columns get the provider's encryption of "1" instead of
            // the plain '1' written by the fill.
            string verschluesselt = new ElvoNexCryptoProvider().Encrypt("1");
            TestDatenbank.Fuehre($"UPDATE iszu SET iszu_benutzer = '{verschluesselt}', iszu_passwort = '{verschluesselt}'");

            ICollection gelesen;
            // These two mappers read through methods that need arguments; filial 1 and key 1 match
            // the filled rows.
            if (mapper is IFilialVorkommenMapper filialVorkommen)
            {
                gelesen = (ICollection)filialVorkommen.Ermittle(TestDatenbank.Parameter, 1);
            }
            else if (mapper is IAeanAnzeigeMapper aeanAnzeige)
            {
                gelesen = aeanAnzeige.HoleBarcodesFuer(TestDatenbank.Parameter, 1, 1);
            }
            else
            {
                gelesen = (ICollection)typeof(IDatenMapper<>).MakeGenericType(zeile).GetMethod("HoleAlle").Invoke(mapper, new object[] { TestDatenbank.Parameter });
            }

            // The only requirement is that at least one row comes back.
            Assert.NotEmpty(gelesen);
        }

        [Fact]
        public void Abfragen_Buchung_und_Datenbankzugriff_kommen_aus_der_Fabrik_und_Reset_stellt_die_Vorgaben_wieder_her()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.serv (serv_mandant, serv_key_serv, serv_serv) VALUES (1, 4, '9')");
            // Replaces the _ServMapper factory with one that returns null. Reset must restore it,
            // or Erzeuge<IServMapper> below returns null and the call fails.
            var feld = typeof(DatenMapperFabrik).GetField("_ServMapper", BindingFlags.Static | BindingFlags.NonPublic);
            feld.SetValue(null, (Func<IServMapper>)(() => null));
            DatenMapperFabrik.Reset();

            Assert.Equal("9", DatenMapperFabrik.Erzeuge<IServMapper>().HoleAlle(TestDatenbank.Parameter).Single().serv_serv);
            // The statement's single value, 4, comes from the row inserted above.
            Assert.Equal(4, DatenMapperFabrik.Erzeuge<IAbfragenAusfuehrer>().ErmittleWertAusStatement(TestDatenbank.Parameter, "SELECT serv_key_serv FROM dbo.serv", null));
            Assert.IsType<DbZugriff>(DatenMapperFabrik.Erzeuge<IDbZugriff>());
            var ergebnis = DatenMapperFabrik.Erzeuge<IAusfuehrerDispoAenderung>().Execute(TestDatenbank.Parameter, new BuchungsparameterDispoAenderung
            {
                KeyAgru = 5, KeyAaus = 1, BestNr = 7, Waehrung = "EUR",
                Positionen = new List<BuchungsparameterDispoAenderungPosition> { new BuchungsparameterDispoAenderungPosition { KeyFili = 1, PosRef = 3 } }
            });
            Assert.NotNull(ergebnis);
            // The dispo booking's call is found in __prozeduraufrufe with the key passed as
            // @viKeyAgru=5.
            Assert.Contains("@viKeyAgru=5", (string)TestDatenbank.Lies("SELECT parameter FROM __prozeduraufrufe").Single()["parameter"]);
        }

        [Fact]
        public void Mit_Option_5010_liefert_die_Fabrik_die_Mapper_der_verschluesselten_Datenbank()
        {
            IDbZugriff dbZugriff = TestDatenbank.Neue();
            // These are lambdas so every evaluation asks the factory again and picks up the option
            // once it is inserted.
            Func<object> kdap = () => DatenMapperFabrik.Erzeuge<IKdapMapper>(TestDatenbank.Parameter, dbZugriff);
            Func<object[]> alle = () => new object[]
            {
                kdap(), DatenMapperFabrik.Erzeuge<IAdreMapper>(TestDatenbank.Parameter, dbZugriff), DatenMapperFabrik.Erzeuge<IAnreMapper>(TestDatenbank.Parameter, dbZugriff),
                DatenMapperFabrik.Erzeuge<IKundMapper>(TestDatenbank.Parameter, dbZugriff), DatenMapperFabrik.Erzeuge<IKundSucheMapper>(TestDatenbank.Parameter, dbZugriff),
                DatenMapperFabrik.Erzeuge<IKabpSucheMapper>(TestDatenbank.Parameter, dbZugriff), DatenMapperFabrik.Erzeuge<IBelegSucheMapper>(TestDatenbank.Parameter, dbZugriff),
                DatenMapperFabrik.Erzeuge<IGutscheinMapper>(TestDatenbank.Parameter, dbZugriff), DatenMapperFabrik.Erzeuge<IWarengruppeMapper>(TestDatenbank.Parameter, dbZugriff),
                DatenMapperFabrik.Erzeuge<IGutscheinHistorieMapper>(TestDatenbank.Parameter, dbZugriff)
            };

            Assert.Equal(new[] { "KdapMapper", "AdreMapper", "AnreMapper", "KundMapper", "KundSucheMapper", "KabpSucheMapper", "BelegSucheMapper", "GutscheinMapper", "WarengruppeMapper", "GutscheinHistorieMapper" }, alle().Select(m => m.GetType().Name));
            // Sets option 5010 to '1' for mandant 1; the same calls now return the encrypting
            // variants, which are named with Enc or, for Adre and Anre, with a trailing k.
            TestDatenbank.Fuehre("INSERT dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (1, 5010, '1')");
            Assert.Equal(new[] { "KdapEncMapper", "AdrekMapper", "AnrekMapper", "KundEncMapper", "KundSucheEncMapper", "KabpSucheEncMapper", "BelegSucheEncMapper", "GutscheinEncMapper", "WarengruppeEncMapper", "GutscheinHistorieEncMapper" }, alle().Select(m => m.GetType().Name));
            // With the option set, this overload has no mapper for ILandMapper and throws
            // NotSupportedException.
            Assert.Throws<NotSupportedException>(() => DatenMapperFabrik.Erzeuge<ILandMapper>(TestDatenbank.Parameter, dbZugriff));
        }
    }
}
