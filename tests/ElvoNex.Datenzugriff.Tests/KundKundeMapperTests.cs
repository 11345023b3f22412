/*
 * Integration tests for the two customer mappers against a test database. KundMapper works on
 * single customer rows: saving, reading, filtering, lookups by number, address, e-mail and search
 * text, duplicate detection, and joined descriptions. KundeMapper returns each customer with its
 * addresses and deletes by setting a delete date. Both tests that seed data go through
 * _MapperMitKunden. It saves three customers and inserts loyalty values (kgwv) and addresses
 * (adre) with raw SQL, so expected numbers trace back to that setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KundKundeMapperTests
    {
        /// <summary>
        /// Shared server parameters; every mapper call in this class uses them, including the
        /// mandant the rows are read for.
        /// </summary>
        private static readonly ServerParameter _Parameter = TestDatenbank.Parameter;

        /// <summary>
        /// Builds a new customer for mandant 1, filiale 1 and language DE. Status Neu makes
        /// Speichere insert it rather than update it.
        /// </summary>
        private static Kund _Kund(int key, decimal nummer, string kurz)
        {
            return new Kund { kund_mandant = 1, kund_key_kund = key, kund_kund = nummer, kund_kurz = kurz, kund_spr = "DE", kund_key_fili = 1, kund_anlagedatum = new DateTime(2025, 1, 2), kund_editdat = DateTime.Today, Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Seeds Meier (key 10), Schulz (key 11) and Alt (key 12, with a delete date), then adds
        /// loyalty values and addresses for them. It returns the mapper that saved them.
        /// </summary>
        private static KundMapper _MapperMitKunden()
        {
            TestDatenbank.Neue();
            var mapper = new KundMapper();
            Kund meier = _Kund(10, 100, "Meier");
            // Meier gets every optional field checked later, so one read can prove that all of
            // them round-trip.
            meier.kund_ist_mitarbeiter = true;
            meier.kund_gwv_aktiv = true;
            meier.kund_eigenschaft1 = 4;
            meier.kund_memo = "Stammkunde";
            meier.kund_limit = 250m;
            meier.kund_no_mailing = true;
            meier.kund_notiz1 = "Notiz";
            mapper.Speichere(_Parameter, meier);
            mapper.Speichere(_Parameter, _Kund(11, 101, "Schulz"));
            Kund geloescht = _Kund(12, 105, "Alt");
            // A delete date marks Alt as deleted. Some reads skip it and some still return it,
            // which the tests rely on.
            geloescht.kund_deldat = new DateTime(2025, 6, 1);
            mapper.Speichere(_Parameter, geloescht);
            // Loyalty years come from today's date, so the current-year row (120) and
            // previous-year row (80) stay correct whenever the test runs.
            int jahr = DateTime.Today.Year;
            TestDatenbank.Fuehre("INSERT dbo.kgwv (kgwv_mandant, kgwv_key_kund, kgwv_jahr, kgwv_wert) VALUES (1, 10, " + jahr + ", 120), (1, 10, " + (jahr - 1) + ", 80)");
            // Customer addresses use adre_typ 2 and adre_key_adre equal to the customer key. Meier
            // has two (ansart 1 and 2), Schulz one and Alt none.
            TestDatenbank.Fuehre("INSERT dbo.adre (adre_mandant, adre_typ, adre_key_adre, adre_ansart, adre_name1, adre_name2, adre_strasse, adre_Hausnummer, adre_plz, adre_ort, adre_email) VALUES (1, 2, 10, 1, 'Meier', 'Eva', 'Hafenstr.', '3', '24103', 'Kiel', 'eva@meier.de'), (1, 2, 10, 2, 'Meier', 'Eva', 'Postfach', '', '24100', 'Kiel', NULL), (1, 2, 11, 1, 'Schulz', 'Tom', 'Weg', '1', '23552', 'Lübeck', 'tom@schulz.de')");
            return mapper;
        }

        [Fact]
        public void Kunden_speichern_lesen_aendern_loeschen()
        {
            KundMapper mapper = _MapperMitKunden();
            // A customer with mandant 0 is rejected, and the failure is reported through
            // AktuelleFehlermeldungen.
            mapper.Speichere(_Parameter, new Kund { kund_mandant = 0, Status = ElementStatus.Neu });
            Assert.True(mapper.AktuelleFehlermeldungen.HatFehler());

            var alle = mapper.HoleAlle(_Parameter).OrderBy(k => k.kund_key_kund).ToList();
            // HoleAlle leaves out Alt because of its delete date.
            Assert.Equal(new[] { "Meier", "Schulz" }, alle.Select(k => k.kund_kurz));
            Kund meier = alle[0];
            // Optional values read back with their nullable types. AktuellesJahrGwv and
            // LetztesJahrGwv come from the two kgwv rows for key 10.
            Assert.Equal((100m, "Stammkunde", (decimal?)250m, (bool?)true, "Notiz", (decimal?)4m, true, 120m, 80m), (meier.kund_kund, meier.kund_memo, meier.kund_limit, meier.kund_no_mailing, meier.kund_notiz1, meier.kund_eigenschaft1, meier.kund_ist_mitarbeiter, meier.AktuellesJahrGwv, meier.LetztesJahrGwv));
            // Like with a trailing % matches prefixes: only "Schulz" starts with "Sch".
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "kund_kurz", "Sch%") };
            Assert.Equal(101m, mapper.HoleAlleFuerFilter(_Parameter, filter).Single().kund_kund);

            meier.kund_kurz = "Meier-Lange";
            meier.kund_total_umsatz = 99.5m;
            // Meier was read back, not created with Status Neu, so this Speichere updates the
            // existing row.
            mapper.Speichere(_Parameter, meier);
            Assert.Equal(("Meier-Lange", 99.5m), mapper.HoleAlle(_Parameter).Where(k => k.kund_key_kund == 10).Select(k => (k.kund_kurz, k.kund_total_umsatz)).Single());
            mapper.Loesche(_Parameter, alle[1]);
            Assert.Equal(new[] { 10 }, mapper.HoleAlle(_Parameter).Select(k => k.kund_key_kund));
            // The short list expects two entries while HoleAlle now returns only Meier, so the two
            // reads differ in which rows they include.
            Assert.Equal(2, mapper.HoleKurzliste(_Parameter).Count);
        }

        [Fact]
        public void Kunden_nach_Nummer_Adresse_Email_Suchtext_und_Dubletten_finden()
        {
            KundMapper mapper = _MapperMitKunden();
            // Duplicate links map an old customer key to a new one. Keys 11 and 12 point to 10,
            // and one row points the other way, from 10 to 11.
            TestDatenbank.Fuehre("INSERT dbo.kudu (kudu_mandant, kudu_alter_key_kund, kudu_neuer_key_kund) VALUES (1, 11, 10), (1, 12, 10), (1, 10, 11)");

            // Alt has the highest number (105) but is deleted, so the maximum found is Schulz's
            // 101.
            Assert.Equal(101m, mapper.ErmittleMaxKundKundFuer(_Parameter).Single().kund_kund);
            // A lookup by customer number still finds the deleted Alt.
            Assert.Equal("Alt", mapper.HoleKundeFuerKundenNr(_Parameter, 105).kund_kurz);
            Assert.Null(mapper.HoleKundeFuerKundenNr(_Parameter, 999));
            // The address fields match Meier's first address. Changing only the town afterwards
            // makes the lookup return nothing.
            var adresse = new Adre { adre_name1 = "Meier", adre_name2 = "Eva", adre_strasse = "Hafenstr.", adre_hausnummer = "3", adre_plz = "24103", adre_ort = "Kiel" };
            Assert.Equal(new[] { 10 }, mapper.ErmittleKundenFuerAdresse(_Parameter, adresse).Select(k => k.kund_key_kund));
            adresse.adre_ort = "Lübeck";
            Assert.Empty(mapper.ErmittleKundenFuerAdresse(_Parameter, adresse));
            Assert.Equal(new[] { "Schulz" }, mapper.ErmittleKundenFuerEmail(_Parameter, "tom@schulz.de").Select(k => k.kund_kurz));
            // Duplicates of 10 are the customers whose old key maps to 10 (101 and 105). The
            // reverse row from 10 to 11 adds no entry.
            Assert.Equal(new[] { 101m, 105m }, mapper.ErmittleKundendubletten(_Parameter, 10).Select(k => k.kund_kund).OrderBy(n => n));
            // An asterisk acts as a wildcard. "Alt" and "Schulz" contain an l and "Meier" does
            // not. The expected order puts Alt before Schulz rather than following key order.
            Assert.Equal(new[] { "Alt", "Schulz" }, mapper.HoleSuchergebnis(_Parameter, "*l*", 10).Select(k => k.kund_kurz));
            // A search text of digits matches the customer number 105.
            Assert.Equal(new[] { "Alt" }, mapper.HoleSuchergebnis(_Parameter, "105", 10).Select(k => k.kund_kurz));
        }

        [Fact]
        public void Kunden_mit_Bezeichnungen_Guthaben_und_offenen_Auswahlen_ermitteln()
        {
            KundMapper mapper = _MapperMitKunden();
            // Sets the mandant's loyalty amount to 500. Meier has 120 in the current year, and 500
            // − 120 gives the 380 expected below.
            TestDatenbank.Fuehre("INSERT dbo.mans (mans_mandant, mans_gwv_betrag) VALUES (1, 500)");
            // The option row for mandant 2 must not show up for mandant 1.
            TestDatenbank.Fuehre("INSERT dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (1, 700, 'Hobby'), (2, 701, 'fremd')");
            // Both kube rows share kube_Kube 4. Only the StatusKE 1 row ("Segeln") is expected as
            // Meier's property 1 description.
            TestDatenbank.Fuehre("INSERT dbo.kube (kube_mandant, kube_Kube, kube_StatusKE, kube_Bez) VALUES (1, 4, 1, 'Segeln'), (1, 4, 2, 'falsch')");
            TestDatenbank.Fuehre("INSERT dbo.spra (spra_mandant, spra_spr, spra_bez) VALUES (1, 'DE', 'Deutsch')");
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 1, 3, 'Kiel')");
            // Schulz has three open rows with quantities 2, 1 and 0. Meier's only row is closed.
            TestDatenbank.Fuehre("INSERT dbo.awal (awal_mandant, awal_key_kund, awal_offen, awal_menge_offen) VALUES (1, 11, 1, 2), (1, 11, 1, 1), (1, 11, 1, 0), (1, 10, 0, 5)");

            Assert.Equal(380m, mapper.ErmittleNochOffenenGwvWertFuer(_Parameter, 10));
            // Schulz has no loyalty rows and is not active for loyalty, and the expected open
            // value is 0, not the mandant's 500.
            Assert.Equal(0m, mapper.ErmittleNochOffenenGwvWertFuer(_Parameter, 11));
            Kund schulz = mapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(_Parameter, 11);
            // The expected total quantity of 2 equals the number of Schulz's open rows with a
            // positive quantity, not their quantity sum of 3.
            Assert.Equal((11, 2, false), (schulz.kund_key_kund, schulz.kund_total_menge, schulz.kund_ist_mitarbeiter));
            Kund meier = mapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(_Parameter, 10);
            Assert.Equal((10, 0, true), (meier.kund_key_kund, meier.kund_total_menge, meier.kund_ist_mitarbeiter));
            // An unknown key yields a customer object with key 0, not null.
            Assert.Equal(0, mapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(_Parameter, 99).kund_key_kund);

            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "kund_key_kund", 10) };
            Kund mitBezeichnung = mapper.HoleMitBezeichnungFuerFilter(_Parameter, filter).Single();
            // Property 2 has no kube row, so its description is null. Its text falls back to the
            // label "Kundeneigenschaft 2" because option 701 belongs to mandant 2. The language
            // and filiale names come from the spra and fili rows.
            Assert.Equal(("Segeln", (string)null, "Hobby", "Kundeneigenschaft 2", "Deutsch", (decimal?)3m, "Kiel", 120m), (mitBezeichnung.kund_eigenschaft1_bez, mitBezeichnung.kund_eigenschaft2_bez, mitBezeichnung.kund_eigenschaft1_text, mitBezeichnung.kund_eigenschaft2_text, mitBezeichnung.spra_bez, mitBezeichnung.fili_fili, mitBezeichnung.fili_kurz, mitBezeichnung.AktuellesJahrGwv));
        }

        [Fact]
        public void Kunde_mit_Adressen_lesen_und_als_geloescht_kennzeichnen()
        {
            _MapperMitKunden();
            // KundeMapper reads the data seeded through KundMapper; only the database is shared
            // between the two.
            var mapper = new KundeMapper();

            var kunden = mapper.HoleAlle(_Parameter).OrderBy(k => k.Kundendaten.kund_key_kund).ToList();
            // Unlike KundMapper.HoleAlle, this read includes the deleted Alt.
            Assert.Equal(new[] { "Meier", "Schulz", "Alt" }, kunden.Select(k => k.Kundendaten.kund_kurz));
            // Addresses are grouped per customer: Meier has both address kinds, and Alt has an
            // empty list rather than null.
            Assert.Equal(new[] { (short)1, (short)2 }, kunden[0].Adressen.Select(a => a.adre_ansart).OrderBy(a => a));
            Assert.Equal("Lübeck", kunden[1].Adressen.Single().adre_ort);
            Assert.Empty(kunden[2].Adressen);
            Assert.True(mapper.ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlenHat(_Parameter, 10).kund_ist_mitarbeiter);

            // Deleting through KundeMapper keeps Schulz's row. It sets the delete date and the
            // deleting editor, as the raw read below shows.
            mapper.Loesche(_Parameter, kunden[1]);
            var schulz = TestDatenbank.Lies("SELECT kund_deldat, kund_deleditor FROM dbo.kund WHERE kund_key_kund = 11").Single();
            Assert.Equal(7, Convert.ToInt32(schulz["kund_deleditor"]));
            Assert.NotEqual(DBNull.Value, schulz["kund_deldat"]);
            // The deletion mark is enough for KundMapper.HoleAlle to leave Schulz out.
            Assert.Equal(new[] { 10 }, new KundMapper().HoleAlle(_Parameter).Select(k => k.kund_key_kund));
        }
    }
}
