/*
 * Runs save, read, filter, change and delete round trips through the remaining master-data mappers
 * and compares the read values with what was saved. Rows that leave optional fields unset check
 * that these fields come back as null or default values. Short-list objects are used for deletes
 * to show that they carry enough of the key. Beyond plain round trips, the season search relies on
 * a stored procedure registered for the test, and the distribution number, current version and
 * distinct permission reads are checked against worked data. Reading the database version from an
 * empty table is expected to report an error instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GlobaleDefinitionen;
using SqlServerStandIn;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Stammdaten-Mapper S–Z: speichern, lesen, filtern, ändern und löschen.
    /// </summary>
    public class StammdatenSbisZMapperTests
    {
        /// <summary>
        /// A fixed timestamp with seconds, used for the edit fields so that full date-and-time
        /// round trips can be compared exactly.
        /// </summary>
        private static readonly DateTime _Datum = new DateTime(2026, 5, 6, 7, 8, 9);

        [Fact]
        public void Sprachen_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new SpraMapper();
            // Both languages carry editor 4 and the fixed timestamp, which are checked after the
            // filtered read.
            mapper.Speichere(TestDatenbank.Parameter, new Spra { spra_mandant = 1, spra_spr = "DE", spra_bez = "Deutsch", spra_editor = 4, spra_editdat = _Datum, Status = ElementStatus.Neu });
            mapper.Speichere(TestDatenbank.Parameter, new Spra { spra_mandant = 1, spra_spr = "EN", spra_bez = "Englisch", spra_editor = 4, spra_editdat = _Datum, Status = ElementStatus.Neu });

            Spra englisch = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("spra_spr", "EN")).Single();
            Assert.Equal(("Englisch", (short)4, _Datum), (englisch.spra_bez, englisch.spra_editor, englisch.spra_editdat));
            englisch.spra_bez = "English";
            mapper.Speichere(TestDatenbank.Parameter, englisch);
            // Deletes through an object taken from the short list.
            mapper.Loesche(TestDatenbank.Parameter, mapper.HoleKurzliste(TestDatenbank.Parameter).Single(s => s.spra_spr == "DE"));

            Assert.Equal("English", mapper.HoleAlle(TestDatenbank.Parameter).Single().spra_bez);
        }

        [Fact]
        public void Waehrungen_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new WaerMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Waer { waer_mandant = 1, waer_waer = "EUR", waer_bez = "Euro", waer_einheit = 1m, waer_dezi = 2m, waer_rund = 5, waer_abzug = 0.01m, waer_nummer = 978, waer_eu_waer = true, waer_editor = 2, waer_editdat = _Datum, Status = ElementStatus.Neu });
            // The second currency sets only the unit and edit data; its optional decimal and flag
            // fields must read back as null.
            mapper.Speichere(TestDatenbank.Parameter, new Waer { waer_mandant = 1, waer_waer = "CHF", waer_bez = "Franken", waer_einheit = 0.95m, waer_editor = 2, waer_editdat = _Datum, Status = ElementStatus.Neu });

            Waer euro = mapper.HoleAlle(TestDatenbank.Parameter).Single(w => w.waer_waer == "EUR");
            // All optional values of the first currency round trip as given, cast to the nullable
            // types of the properties.
            Assert.Equal(("Euro", 1m, (decimal?)2m, (byte?)5, (decimal?)0.01m, (short?)978, (bool?)true), (euro.waer_bez, euro.waer_einheit, euro.waer_dezi, euro.waer_rund, euro.waer_abzug, euro.waer_nummer, euro.waer_eu_waer));
            Waer franken = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("waer_waer", "CHF")).Single();
            Assert.Equal((0.95m, (decimal?)null, (bool?)null), (franken.waer_einheit, franken.waer_dezi, franken.waer_eu_waer));

            franken.waer_einheit = 0.97m;
            mapper.Speichere(TestDatenbank.Parameter, franken);
            mapper.Loesche(TestDatenbank.Parameter, euro);
            // Once the first currency is deleted, only the changed unit of the other one remains.
            Assert.Equal(0.97m, mapper.HoleKurzliste(TestDatenbank.Parameter).Single().waer_einheit);
        }

        [Fact]
        public void Warengruppen_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new WgruMapper();
            // Sets every field and puts a trailing space in the name.
            var schuhe = new Wgru
            {
                wgru_mandant = 1, wgru_warengrp = "100", wgru_bez = "Schuhe ", wgru_kurz = "SCH", wgru_prlg = "J", wgru_aufs = 2.5m, wgru_key_mwkz = 1,
                wgru_gpl_verk = 10m, wgru_alteas = true, wgru_praedat = _Datum, wgru_editor = 3, wgru_editdat = _Datum, wgru_datev_kost1 = "K1", wgru_datev_kost2 = "K2",
                wgru_lager = false, wgru_kurz_kasse = "Schuh", wgru_gg3 = "G3", wgru_web_gg = 2, wgru_web_bez = "Web", wgru_web_memo = "Memo", Status = ElementStatus.Neu
            };
            mapper.Speichere(TestDatenbank.Parameter, schuhe);
            // The kost and Kasse text fields get empty strings, while kurz, aufs and praedat are
            // left unset.
            mapper.Speichere(TestDatenbank.Parameter, new Wgru { wgru_mandant = 1, wgru_warengrp = "200", wgru_bez = "Taschen", wgru_prlg = "N", wgru_editor = 3, wgru_editdat = _Datum, wgru_datev_kost1 = "", wgru_datev_kost2 = "", wgru_kurz_kasse = "", Status = ElementStatus.Neu });

            Wgru gelesen = mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("wgru_warengrp", "100")).Single();
            // The name comes back without its trailing space; aufs is nullable, hence .Value.
            Assert.Equal(("Schuhe", "SCH", 2.5m, (short?)1, (bool?)true, (bool?)false, "Schuh", "G3", (byte)2, "Memo"),
                (gelesen.wgru_bez, gelesen.wgru_kurz, gelesen.wgru_aufs.Value, gelesen.wgru_key_mwkz, gelesen.wgru_alteas, gelesen.wgru_lager, gelesen.wgru_kurz_kasse, gelesen.wgru_gg3, gelesen.wgru_web_gg, gelesen.wgru_web_memo));
            Wgru taschen = mapper.HoleAlle(TestDatenbank.Parameter).Single(w => w.wgru_warengrp == "200");
            // Fields left unset read back as null, not as empty or zero.
            Assert.Equal(((string)null, (decimal?)null, (DateTime?)null), (taschen.wgru_kurz, taschen.wgru_aufs, taschen.wgru_praedat));

            taschen.wgru_bez = "Taschen und Koffer";
            mapper.Speichere(TestDatenbank.Parameter, taschen);
            mapper.Loesche(TestDatenbank.Parameter, gelesen);
            Assert.Equal("Taschen und Koffer", mapper.HoleAlle(TestDatenbank.Parameter).Single().wgru_bez);
        }

        [Fact]
        public void Saisons_Spediteure_und_Vereine_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var sais = new SaisMapper();
            sais.Speichere(TestDatenbank.Parameter, new Sais { sais_mandant = 1, sais_key_saison = 26, sais_saison = 1, sais_bez = "Sommer", sais_jzkz = 2, sais_von = new DateTime(2026, 3, 1), sais_bis = new DateTime(2026, 8, 31), sais_aktiv = true, sais_editor = 5, sais_editdat = _Datum, Status = ElementStatus.Neu });
            // The winter season leaves sais_aktiv unset.
            sais.Speichere(TestDatenbank.Parameter, new Sais { sais_mandant = 1, sais_key_saison = 27, sais_saison = 2, sais_bez = "Winter", sais_jzkz = 2, sais_von = new DateTime(2026, 9, 1), sais_bis = new DateTime(2027, 2, 28), sais_editor = 5, sais_editdat = _Datum, Status = ElementStatus.Neu });
            Sais sommer = sais.HoleAlle(TestDatenbank.Parameter).Single(s => s.sais_key_saison == 26);
            Assert.Equal(("Sommer", (byte)2, new DateTime(2026, 8, 31), (bool?)true), (sommer.sais_bez, sommer.sais_jzkz, sommer.sais_bis, sommer.sais_aktiv));
            // Read from the short list: name and season come back, but the editor stored as 5
            // reads as 0, so the short list does not carry it.
            Sais winter = sais.HoleKurzliste(TestDatenbank.Parameter).Single(s => s.sais_key_saison == 27);
            Assert.Equal(("Winter", (byte)2, (short)0), (winter.sais_bez, winter.sais_saison, winter.sais_editor));
            sommer.sais_aktiv = false;
            sais.Speichere(TestDatenbank.Parameter, sommer);
            // A short-list object is enough for the delete.
            sais.Loesche(TestDatenbank.Parameter, winter);
            Assert.False(sais.HoleAlle(TestDatenbank.Parameter).Single().sais_aktiv);

            var sped = new SpedMapper();
            sped.Speichere(TestDatenbank.Parameter, new Sped { sped_mandant = 1, sped_key_sped = 1, sped_kuerzel = "DHL", sped_editor = 1, sped_editdat = _Datum, Status = ElementStatus.Neu });
            sped.Speichere(TestDatenbank.Parameter, new Sped { sped_mandant = 1, sped_key_sped = 2, sped_kuerzel = "UPS", sped_editor = 1, sped_editdat = _Datum, Status = ElementStatus.Neu });
            // Filtering on the short code finds the second forwarder.
            Sped ups = sped.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("sped_kuerzel", "UPS")).Single();
            ups.sped_kuerzel = "UPS EXP";
            sped.Speichere(TestDatenbank.Parameter, ups);
            sped.Loesche(TestDatenbank.Parameter, sped.HoleAlle(TestDatenbank.Parameter).Single(s => s.sped_key_sped == 1));
            Assert.Equal("UPS EXP", sped.HoleAlle(TestDatenbank.Parameter).Single().sped_kuerzel);

            var vere = new VereMapper();
            vere.Speichere(TestDatenbank.Parameter, new Vere { vere_mandant = 1, vere_verein = "V1", vere_bez = "Verbund", vere_memo = "Text", vere_katalogpraefix = "VB", vere_katalogersteller = true, vere_editor = 1, vere_editdat = _Datum, vere_key_lief = 44, Status = ElementStatus.Neu });
            // Memo, catalog prefix, catalog flag and supplier key are all present in the short
            // list.
            Vere verbund = vere.HoleKurzliste(TestDatenbank.Parameter).Single();
            Assert.Equal(("Verbund", "Text", "VB", (bool?)true, 44), (verbund.vere_bez, verbund.vere_memo, verbund.vere_katalogpraefix, verbund.vere_katalogersteller, verbund.vere_key_lief));
            verbund.vere_bez = "Einkaufsverbund";
            vere.Speichere(TestDatenbank.Parameter, verbund);
            Assert.Equal("Einkaufsverbund", vere.HoleAlle(TestDatenbank.Parameter).Single().vere_bez);
            vere.Loesche(TestDatenbank.Parameter, verbund);
            // The delete leaves the table empty.
            Assert.Empty(vere.HoleAlle(TestDatenbank.Parameter));
        }

        [Fact]
        public void Saisons_im_Suchbereich_der_Optionen_mit_Jahreszeitbezeichnung()
        {
            TestDatenbank.Neue();
            // Season-code texts for codes 1 and 2, to be joined onto the seasons.
            TestDatenbank.Fuehre("INSERT dbo.jzkz (jzkz_mandant, jzkz_jzkz, jzkz_bez) VALUES (1, 1, 'Frühjahr/Sommer'), (1, 2, 'Herbst/Winter')");
            var mapper = new SaisMapper();
            // Seasons 25 and 27 get code 1, season 26 gets code 2.
            foreach (var (key, jzkz) in new[] { (25, (byte)1), (26, (byte)2), (27, (byte)1) })
            {
                mapper.Speichere(TestDatenbank.Parameter, new Sais { sais_mandant = 1, sais_key_saison = (short)key, sais_saison = 1, sais_bez = "S" + key, sais_jzkz = jzkz, sais_von = _Datum, sais_bis = _Datum, sais_editdat = _Datum, Status = ElementStatus.Neu });
            }
            // Registers a handler for this procedure name that returns a one-column table with
            // keys 26 and 27, which puts season 25 outside the search range.
            SqlServerStandInFabrik.RegistriereProzedur("FRD_Bestimme_Schluessel_der_Saisons_im_Suchbereich", (verbindung, parameter) =>
            {
                var schluessel = new DataTable();
                schluessel.Columns.Add("KeySais", typeof(short));
                schluessel.Rows.Add((short)26);
                schluessel.Rows.Add((short)27);
                return schluessel;
            });
            try
            {
                var saisons = mapper.ErmittleSaisonsNachOptionen(TestDatenbank.Parameter).OrderBy(s => s.sais_key_saison);

                // Only the seasons whose keys the procedure returned come back, each with the text
                // of its own code: 26 with Herbst/Winter, 27 with Frühjahr/Sommer.
                Assert.Equal(new[] { ("S26", "Herbst/Winter"), ("S27", "Frühjahr/Sommer") }, saisons.Select(s => (s.sais_bez, s.jzkz_bez)));
            }
            finally
            {
                // Removes the registered procedure even if an assertion fails, so later tests do
                // not see it.
                SqlServerStandInFabrik.EntferneProzeduren();
            }
        }

        [Fact]
        public void Zahlungsarten_speichern_laden_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new ZaarMapper();
            mapper.Speichere(TestDatenbank.Parameter, new Zaar { zaar_zahlungsart = 1, zaar_mandant = 1, zaar_bez = "Bar", zaar_beleg = 1, zaar_reihenfolge = 2, zaar_aktiv = true, zaar_editor = 6, zaar_editdat = _Datum, Status = ElementStatus.Neu });
            // The card payment leaves receipt, order and active flag unset.
            mapper.Speichere(TestDatenbank.Parameter, new Zaar { zaar_zahlungsart = 2, zaar_mandant = 1, zaar_bez = "Karte", zaar_editor = 6, zaar_editdat = _Datum, Status = ElementStatus.Neu });

            // Loads one payment type by number; the unset fields come back as null.
            Zaar karte = mapper.LadeZahlungsart(TestDatenbank.Parameter, 2);
            Assert.Equal(("Karte", (byte?)null, (bool?)null, (short)6), (karte.zaar_bez, karte.zaar_beleg, karte.zaar_aktiv, karte.zaar_editor));
            // An unknown number gives null instead of an exception.
            Assert.Null(mapper.LadeZahlungsart(TestDatenbank.Parameter, 3));
            Zaar bar = mapper.HoleAlle(TestDatenbank.Parameter).Single(z => z.zaar_zahlungsart == 1);
            Assert.Equal(((byte?)1, (byte?)2, (bool?)true, _Datum), (bar.zaar_beleg, bar.zaar_reihenfolge, bar.zaar_aktiv, bar.zaar_editdat));

            karte.zaar_aktiv = false;
            mapper.Speichere(TestDatenbank.Parameter, karte);
            mapper.Loesche(TestDatenbank.Parameter, bar);
            Zaar rest = mapper.HoleAlle(TestDatenbank.Parameter).Single();
            Assert.Equal(((byte)2, (bool?)false), (rest.zaar_zahlungsart, rest.zaar_aktiv));
        }

        [Fact]
        public void Scripte_Versandarten_und_Verteilungen_mit_letzter_Verteilungsnummer()
        {
            TestDatenbank.Neue();
            var scri = new ScriMapper();
            // Every scheduling field is set; scri_csvdateiname_mit_datum is left unset and must
            // read back as false.
            scri.Speichere(TestDatenbank.Parameter, new Scri { scri_nummer = 1, scri_mandant = 1, scri_name = "Export", scri_script = "SELECT 1", scri_autoscript = true, scri_frequenz = 2, scri_wochentag = 3, scri_edem_edem = 4m, scri_ergebnis_mit_kopf = true, Status = ElementStatus.Neu });
            scri.Speichere(TestDatenbank.Parameter, new Scri { scri_nummer = 2, scri_mandant = 1, scri_name = "Import", scri_script = "SELECT 2", Status = ElementStatus.Neu });
            Scri export = scri.HoleAlle(TestDatenbank.Parameter).Single(s => s.scri_nummer == 1);
            Assert.Equal(("SELECT 1", true, (byte)2, (byte?)3, (decimal?)4m, true, false), (export.scri_script, export.scri_autoscript, export.scri_frequenz, export.scri_wochentag, export.scri_edem_edem, export.scri_ergebnis_mit_kopf, export.scri_csvdateiname_mit_datum));
            // The last-run time is written through the normal save and read back through a name
            // filter.
            export.scri_letzteausfuehrung = _Datum;
            scri.Speichere(TestDatenbank.Parameter, export);
            Assert.Equal(_Datum, scri.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("scri_name", "Export")).Single().scri_letzteausfuehrung);
            // Filter-based delete of script 2, which leaves one entry in the short list.
            scri.LoescheFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("scri_nummer", 2));
            Assert.Single(scri.HoleKurzliste(TestDatenbank.Parameter));

            var vart = new VartMapper();
            vart.Speichere(TestDatenbank.Parameter, new Vart { vart_mandant = 1, vart_key_vart = 1, vart_vart = "P", vart_bez = "Post", vart_editor = 1, vart_editdat = _Datum, Status = ElementStatus.Neu });
            vart.Speichere(TestDatenbank.Parameter, new Vart { vart_mandant = 1, vart_key_vart = 2, vart_vart = "S", vart_bez = "Spedition", vart_editor = 1, vart_editdat = _Datum, Status = ElementStatus.Neu });
            Vart post = vart.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("vart_vart", "P")).Single();
            post.vart_bez = "Paketpost";
            vart.Speichere(TestDatenbank.Parameter, post);
            vart.Loesche(TestDatenbank.Parameter, vart.HoleAlle(TestDatenbank.Parameter).Single(v => v.vart_key_vart == 2));
            Assert.Equal("Paketpost", vart.HoleAlle(TestDatenbank.Parameter).Single().vart_bez);

            var vert = new VertMapper();
            // With no distributions stored, the last number is 0.
            Assert.Equal(0, vert.HoleLetzteVerteilungsnummer(TestDatenbank.Parameter));
            vert.Speichere(TestDatenbank.Parameter, new Vert { vert_mandant = 1, vert_key_vert = 1, vert_vert = 12, vert_bez = "Nord", vert_filialen = "1,2", vert_filialkeys = "10,20", vert_editor = 1, vert_editdat = _Datum, vert_manuelle_eingabe = true, Status = ElementStatus.Neu });
            vert.Speichere(TestDatenbank.Parameter, new Vert { vert_mandant = 1, vert_key_vert = 2, vert_vert = 30, vert_bez = "Süd", vert_editor = 1, vert_editdat = _Datum, Status = ElementStatus.Neu });
            // After numbers 12 and 30 are stored, the result is 30.
            Assert.Equal(30, vert.HoleLetzteVerteilungsnummer(TestDatenbank.Parameter));
            Vert nord = vert.HoleAlle(TestDatenbank.Parameter).Single(v => v.vert_key_vert == 1);
            // The filiale number and key lists are stored as comma-separated strings and round
            // trip unchanged.
            Assert.Equal(("1,2", "10,20", true), (nord.vert_filialen, nord.vert_filialkeys, nord.vert_manuelle_eingabe));
            vert.Loesche(TestDatenbank.Parameter, vert.HoleAlle(TestDatenbank.Parameter).Single(v => v.vert_key_vert == 2));
            nord.vert_vert = 13;
            // With the 30 row deleted and the remaining row raised to 13, the result becomes 13.
            vert.Speichere(TestDatenbank.Parameter, nord);
            Assert.Equal(13, vert.HoleLetzteVerteilungsnummer(TestDatenbank.Parameter));
        }

        [Fact]
        public void Benutzerverwaltung_Versionen_und_Systemberechtigungen()
        {
            TestDatenbank.Neue();
            var usvr = new UsvrMapper();
            usvr.Speichere(TestDatenbank.Parameter, new Usvr { usvr_login = "anna", usvr_passwort = "geheim", usvr_haendlerid = "H1", usvr_domainlogin = "DOM\\anna", Status = ElementStatus.Neu });
            usvr.Speichere(TestDatenbank.Parameter, new Usvr { usvr_login = "bert", usvr_passwort = "x", Status = ElementStatus.Neu });
            // The filtered read returns the password, dealer id and domain login as saved.
            Usvr anna = usvr.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("usvr_login", "anna")).Single();
            Assert.Equal(("geheim", "H1", "DOM\\anna"), (anna.usvr_passwort, anna.usvr_haendlerid, anna.usvr_domainlogin));
            anna.usvr_passwort = "neu";
            usvr.Speichere(TestDatenbank.Parameter, anna);
            usvr.Loesche(TestDatenbank.Parameter, usvr.HoleAlle(TestDatenbank.Parameter).Single(u => u.usvr_login == "bert"));
            // The short list carries the changed password of the remaining user.
            Assert.Equal("neu", usvr.HoleKurzliste(TestDatenbank.Parameter).Single().usvr_passwort);

            var version = new VersioniposMapper();
            // Two versions under main version 4, with sub-versions 1201 and 1202; the second has
            // the later version date.
            version.Speichere(TestDatenbank.Parameter, new Versionipos { versionipos_hauptversion = 4, versionipos_unterversion = 1201, versionipos_revision = 3, versionipos_editor = 1, versionipos_editdat = _Datum, versionipos_versionsdatum = new DateTime(2026, 1, 1), Status = ElementStatus.Neu });
            version.Speichere(TestDatenbank.Parameter, new Versionipos { versionipos_hauptversion = 4, versionipos_unterversion = 1202, versionipos_revision = 1, versionipos_editor = 1, versionipos_editdat = _Datum, versionipos_versionsdatum = new DateTime(2026, 2, 1), Status = ElementStatus.Neu });
            Versionipos erste = version.HoleAlle(TestDatenbank.Parameter).Single(v => v.versionipos_unterversion == 1201);
            erste.versionipos_versionsdatum = new DateTime(2026, 1, 15);
            version.Speichere(TestDatenbank.Parameter, erste);
            // The edited version date is visible through the short list.
            Assert.Equal(new DateTime(2026, 1, 15), version.HoleKurzliste(TestDatenbank.Parameter).Single(v => v.versionipos_unterversion == 1201).versionipos_versionsdatum);
            Versionipos aktuell = version.HoleAktuelleVersion(TestDatenbank.Parameter);
            // The current version is the 1202 row; Version is the main version as two digits, the
            // sub-version split into two two-digit parts, then the revision, so 4, 1202 and 1 give
            // 04.12.02.1.
            Assert.Equal(((short)1202, "04.12.02.1"), (aktuell.versionipos_unterversion, aktuell.Version));
            version.Loesche(TestDatenbank.Parameter, erste);
            Assert.Equal((short)1202, version.HoleAlleFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("versionipos_hauptversion", 4)).Single().versionipos_unterversion);
            // versionDBIPOS is still empty: the call returns an object with main version 0 and
            // records an error instead of throwing.
            Assert.Equal((short)0, version.HoleAktuelleDbIposVersion(TestDatenbank.Parameter).versiondbipos_Hauptversion);
            Assert.True(version.AktuelleFehlermeldungen.HatFehler());
            // Two database versions, 5.1 with build 2 and revision 3, and 5.2 with build 7 and
            // revision 9; the second has the later date.
            TestDatenbank.Fuehre("INSERT dbo.versionDBIPOS (versiondbipos_Hauptversion, versiondbipos_Unterversion, versiondbipos_Buildnummer, versiondbipos_Revision, versiondbipos_date) VALUES (5, 1, 2, 3, '2026-01-01 00:00:00.000'), (5, 2, 7, 9, '2026-03-01 00:00:00.000')");
            VersionDbIpos db = version.HoleAktuelleDbIposVersion(TestDatenbank.Parameter);
            // The 5.2 row is returned, with build 7 and revision 9.
            Assert.Equal(((short)5, (short)2, (short)7, (short)9), (db.versiondbipos_Hauptversion, db.versiondbipos_Unterversion, db.versiondbipos_Buildnummer, db.versiondbipos_Revision));

            var sybe = new SybeMapper();
            sybe.Speichere(TestDatenbank.Parameter, new Sybe { sybe_key_berechtigung = "KASSE", sybe_key_bero = 1, sybe_mandant = 1, sybe_art = 2, sybe_editor = 7, sybe_edidat = _Datum, Status = ElementStatus.Neu });
            sybe.Speichere(TestDatenbank.Parameter, new Sybe { sybe_key_berechtigung = "KASSE", sybe_key_bero = 2, sybe_mandant = 1, sybe_art = 2, sybe_editor = 7, sybe_edidat = _Datum, Status = ElementStatus.Neu });
            // KASSE is granted to roles 1 and 2, LAGER to role 1.
            sybe.Speichere(TestDatenbank.Parameter, new Sybe { sybe_key_berechtigung = "LAGER", sybe_key_bero = 1, sybe_mandant = 1, sybe_art = 1, sybe_editor = 7, sybe_edidat = _Datum, Status = ElementStatus.Neu });
            Assert.Equal(new[] { 1, 1, 2 }, sybe.HoleAlle(TestDatenbank.Parameter).Select(s => s.sybe_key_bero).OrderBy(k => k));
            // With an empty filter list, HoleDistinct returns one entry per permission and kind,
            // with sybe_key_bero left at 0.
            var distinct = sybe.HoleDistinct(TestDatenbank.Parameter, new List<Filterkriterium>()).OrderBy(s => s.sybe_key_berechtigung).ToList();
            Assert.Equal(new[] { ("KASSE", (byte)2, 0), ("LAGER", (byte)1, 0) }, distinct.Select(s => (s.sybe_key_berechtigung, s.sybe_art, s.sybe_key_bero)));
            // Deleting by role 2 removes only the second KASSE row.
            sybe.LoescheFuerFilter(TestDatenbank.Parameter, TestDatenbank.Filter("sybe_key_bero", 2));
            Assert.Equal(2, sybe.HoleAlle(TestDatenbank.Parameter).Count);
        }
    }
}
