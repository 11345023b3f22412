/*
 * Tests the supplier mapper with three seeded suppliers and raw address rows of adre_typ 1. The
 * first test covers round-trips, the maximum number, loading one supplier, the article import list
 * and list saves. It also covers the difference between setting a delete mark and deleting. The
 * second test covers lookups by ILN through the supplier or its address, and joined descriptions.
 * It ends with choosing a home or returns e-mail address per supplier.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class LiefMapperTests
    {
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        /// <summary>
        /// Builds a new supplier for mandant 1. The ILN may be null, as for Beta.
        /// </summary>
        private static Lief _Lief(int key, decimal nummer, string kurz, string iln)
        {
            return new Lief { lief_mandant = 1, lief_key_lief = key, lief_lief = nummer, lief_kurz = kurz, lief_ilnummer = iln, lief_anlagedatum = new DateTime(2025, 5, 1), Status = ElementStatus.Neu };
        }

        private static LiefMapper _MapperMitLieferanten()
        {
            TestDatenbank.Neue();
            var mapper = new LiefMapper();
            Lief erster = _Lief(1, 100, "Alpha", "4000000000001");
            erster.lief_land = "D";
            erster.lief_waer = "EUR";
            // Alpha names Beta (key 2) as preferred supplier and mail account 7 for sending; both
            // are resolved into descriptions in the second test.
            erster.lief_key_lief_bevorzugt = 2;
            erster.lief_key_mkto_versand = 7;
            erster.lief_edem_abse = 3;
            erster.lief_vpe1 = 6;
            // A null for invoice checking is read back as false.
            erster.lief_rechkontrol_aktiv = null;
            erster.lief_ansart_retoure = 2;
            mapper.Speichere(_Parameter, erster);
            mapper.Speichere(_Parameter, _Lief(2, 250, "Beta", null));
            mapper.Speichere(_Parameter, _Lief(3, 180, "Gamma", "4000000000003"));
            // Alpha has a home address and a returns address (ansart 2); Beta has only a home
            // address, which carries a GLN. Gamma has none.
            TestDatenbank.Fuehre("INSERT dbo.adre (adre_mandant, adre_typ, adre_key_adre, adre_ansart, adre_gln, adre_email) VALUES (1, 1, 1, 1, NULL, 'alpha@x.de'), (1, 1, 1, 2, NULL, 'retoure@alpha.de'), (1, 1, 2, 1, '4000000000002', 'beta@x.de')");
            return mapper;
        }

        [Fact]
        public void Lieferanten_speichern_lesen_aendern_und_loeschen()
        {
            LiefMapper mapper = _MapperMitLieferanten();

            var alle = mapper.HoleAlle(_Parameter).OrderBy(l => l.lief_key_lief).ToList();
            Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, alle.Select(l => l.lief_kurz));
            Assert.Equal(("D", "EUR", (int?)2, (int?)7, (decimal?)3m, (decimal?)6m, (bool?)false, (short?)2), (alle[0].lief_land, alle[0].lief_waer, alle[0].lief_key_lief_bevorzugt, alle[0].lief_key_mkto_versand, alle[0].lief_edem_abse, alle[0].lief_vpe1, alle[0].lief_rechkontrol_aktiv, alle[0].lief_ansart_retoure));
            // The helper sets neither editor nor edit date, yet they read back as 7 and today, so
            // Speichere fills them.
            Assert.Equal(((short)7, DateTime.Today), (alle[0].lief_editor, alle[0].lief_editdat.Date));
            // Beta's 250 is the highest supplier number.
            Assert.Equal(250m, mapper.ErmittleMaxLieferantennummer(_Parameter));
            Assert.Equal("Gamma", mapper.LadeEinen(_Parameter, 3).lief_kurz);
            Assert.Null(mapper.LadeEinen(_Parameter, 9));
            // Beta's null ILN is turned into "" here only so the tuples can be compared.
            Assert.Equal(new[] { ("4000000000001", 100m, "Alpha", 1), ("", 250m, "Beta", 2), ("4000000000003", 180m, "Gamma", 3) },
                mapper.HoleAlleFuerArtikelImport(_Parameter).OrderBy(l => l.lief_key_lief).Select(l => (l.lief_ilnummer ?? "", l.lief_lief, l.lief_kurz, l.lief_key_lief)));

            alle[1].lief_kurz = "Beta GmbH";
            alle[1].lief_editdat = new DateTime(2020, 1, 1);
            // SpeichereListe replaces the 2020 edit date with today, as the reload below shows.
            mapper.SpeichereListe(_Parameter, new[] { alle[1] });
            Lief beta = mapper.LadeEinen(_Parameter, 2);
            Assert.Equal(("Beta GmbH", DateTime.Today), (beta.lief_kurz, beta.lief_editdat.Date));

            // Setting the delete mark on one supplier returns 1. The supplier then drops out of
            // HoleAlle, but LadeEinen still returns it with a delete date.
            Assert.Equal(1, mapper.SetzeLoeschKennzeichenBei(_Parameter, 3));
            Assert.Equal(new[] { 1, 2 }, mapper.HoleAlle(_Parameter).Select(l => l.lief_key_lief).OrderBy(k => k));
            Assert.NotNull(mapper.LadeEinen(_Parameter, 3).lief_deldat);
            mapper.Loesche(_Parameter, beta);
            Assert.Equal(new[] { 1 }, mapper.HoleAlle(_Parameter).Select(l => l.lief_key_lief));
        }

        [Fact]
        public void Lieferanten_nach_ILN_Bezeichnungen_und_Emailadresse_finden()
        {
            LiefMapper mapper = _MapperMitLieferanten();
            TestDatenbank.Fuehre("INSERT dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'D', 'Deutschland')");
            TestDatenbank.Fuehre("INSERT dbo.waer (waer_mandant, waer_waer, waer_bez) VALUES (1, 'EUR', 'Euro')");
            TestDatenbank.Fuehre("INSERT dbo.mkto (mkto_mandant, mkto_key_mkto, mkto_bez) VALUES (1, 7, 'Versandkonto')");
            TestDatenbank.Fuehre("INSERT dbo.edem (edem_mandant, edem_edem, edem_bez) VALUES (1, 3, 'Absender')");

            // Alpha is found through its own ILN.
            Assert.Equal(new[] { "Alpha" }, mapper.HoleFuerIln(_Parameter, "4000000000001").Select(l => l.lief_kurz));
            // Beta has no ILN of its own and is found through its address GLN, which the result
            // carries in adre_gln.
            Lief ueberAdresse = mapper.HoleFuerIln(_Parameter, "4000000000002").Single();
            Assert.Equal(("Beta", "4000000000002"), (ueberAdresse.lief_kurz, ueberAdresse.adre_gln));
            // Results come back in the order 3, 2. The value with a quote character matches
            // nothing and does not break the query.
            Assert.Equal(new[] { 3, 2 }, mapper.HoleFuerIlnListe(_Parameter, new[] { "4000000000002", "4000000000003", "x'y" }).Select(l => l.lief_key_lief));

            // The filter column needs the table alias prefix "A.".
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "A.lief_key_lief", 1) };
            Lief alpha = mapper.HoleAlleMitBezeichnungFuerFilter(_Parameter, filter).Single();
            // The preferred supplier's number and short name come from Beta. The fetch account
            // description stays null because Alpha has no fetch account.
            Assert.Equal(("Deutschland", "Euro", (decimal?)250m, "Beta", "Versandkonto", (string)null, "Absender"), (alpha.land_bez, alpha.waer_bez, alpha.lief_lief_bevorzugt, alpha.lief_kurz_bevorzugt, alpha.mkto_versand_bez, alpha.mkto_abruf_bez, alpha.edem_absender_bez));

            // Supplier keys are passed as strings. Gamma has no address and is left out.
            var hausanschrift = mapper.HoleAlleLieferantenMitEmailadresse(_Parameter, new[] { "1", "2", "3" }, false);
            Assert.Equal(new[] { ("Alpha", "alpha@x.de"), ("Beta", "beta@x.de") }, hausanschrift.Select(l => (l.lief_kurz, l.adre_email)));
            var retoure = mapper.HoleAlleLieferantenMitEmailadresse(_Parameter, new[] { "1", "2" }, true);
            // With the returns flag, Alpha gets its ansart 2 address. Beta has no returns address
            // and keeps its home address.
            Assert.Equal(new[] { ("Alpha", "retoure@alpha.de"), ("Beta", "beta@x.de") }, retoure.Select(l => (l.lief_kurz, l.adre_email)));
        }
    }
}
