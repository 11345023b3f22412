/*
 * Checks that the mappers for the encrypted database store sensitive columns as ciphertext, which
 * the raw SQL reads see as byte[], and still return plaintext on reading, filtering, searching,
 * updating, deleting and CSV export. Each test builds a new database with TestDatenbank.Neue and
 * writes rows through a mapper or raw SQL. It then compares the raw stored values from
 * TestDatenbank.Lies or Wert with what the mapper reads back. Key and code columns such as land or
 * spr stay readable strings. Filter criteria wrap an encrypted column in CAST(DECRYPTBYKEY(...))
 * so the comparison runs on the decrypted text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Backend.Basis;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Mapper der verschlüsselten Datenbank: gespeichert wird der Geheimtext, gelesen der Klartext.
    /// </summary>
    public class VerschluesselungTests
    {
        /// <summary>
        /// One shared parameter object that every test passes to the mappers.
        /// </summary>
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        [Fact]
        public void Anrek_speichert_verschluesselt_und_findet_Schluessel_fuer_Anreden_im_Klartext()
        {
            // The Single() checks below rely on the tables holding only the rows this test writes,
            // so every test first calls Neue.
            TestDatenbank.Neue();
            var mapper = new AnrekMapper();
            mapper.Speichere(P, new Anre { anre_anre = 1, anre_mandant = 1, anre_kurz = "Herr", anre_kopf = "Herrn", anre_brief = "Sehr geehrter Herr", Status = ElementStatus.Neu });
            mapper.Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", Status = ElementStatus.Neu });

            // A byte[] from the raw query shows that anre_Brief was written encrypted rather than
            // as text.
            Assert.IsType<byte[]>(TestDatenbank.Wert("SELECT anre_Brief FROM dbo.anrek WHERE anre_Anre = 1"));
            Anre herr = mapper.HoleAlle(P).Single(a => a.anre_anre == 1);
            Assert.Equal(("Herr", "Herrn", "Sehr geehrter Herr"), (herr.anre_kurz, herr.anre_kopf, herr.anre_brief));
            // The argument is a comma-separated list of quoted literals. 'Dr.' has no row, so only
            // key 2 ("Frau") comes back, as the decimal 2m.
            Assert.Equal(new[] { 2m }, mapper.ErmittleSchluesselFuerAnrede(P, "'Frau', 'Dr.'").Select(a => a.anre_anre));

            // The object loaded by HoleAlle is changed and saved again. After key 2 is deleted,
            // the single remaining row must carry the new, re-encrypted value.
            herr.anre_kopf = "Herrn Dr.";
            mapper.Speichere(P, herr);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(a => a.anre_anre == 2));
            Assert.Equal("Herrn Dr.", mapper.HoleAlle(P).Single().anre_kopf);
        }

        [Fact]
        public void Adrek_speichert_verschluesselt_und_liest_mit_Anrede_Orten_und_Filter_im_Klartext()
        {
            TestDatenbank.Neue();
            // The country row is inserted in plain SQL so that the lookup in
            // HoleAlleMitBezeichnungFuerFilter can supply land_bez "Deutschland" for adre_land
            // "D".
            TestDatenbank.Fuehre("INSERT INTO dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'D', 'Deutschland')");
            // Anrede 2 is needed so that Anna's address (adre_anre = 2) resolves to anre_kurz
            // "Frau".
            new AnrekMapper().Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", Status = ElementStatus.Neu });
            var mapper = new AdrekMapper();
            mapper.SpeichereListe(P, new List<Adre>
            {
                new Adre { adre_typ = 1, adre_key_adre = 10, adre_ansart = 1, adre_mandant = 1, adre_land = "D", adre_anre = 2, adre_name1 = "Anna Meier", adre_strasse = "Holstenstr.", adre_plz = "24103", adre_ort = "Kiel", adre_email = "anna@x.de", adre_memo = "Stammkundin", Status = ElementStatus.Neu },
                new Adre { adre_typ = 1, adre_key_adre = 11, adre_ansart = 1, adre_mandant = 1, adre_land = "D", adre_name1 = "Carl Brandt", adre_plz = "20095", adre_ort = "Hamburg", Status = ElementStatus.Neu }
            });

            // SpeichereListe reports problems through AktuelleFehlermeldungen rather than a return
            // value, so the test checks that list after saving.
            Assert.False(mapper.AktuelleFehlermeldungen.HatFehler());
            var gespeichert = TestDatenbank.Lies("SELECT adre_name1, adre_ort, adre_land FROM dbo.adrek WHERE adre_key_adre = 10").Single();
            // Name and town come back as ciphertext bytes, while the country key stays the plain
            // "D".
            Assert.Equal((typeof(byte[]), typeof(byte[]), (object)"D"), (gespeichert["adre_name1"].GetType(), gespeichert["adre_ort"].GetType(), gespeichert["adre_land"]));
            Adre anna = mapper.HoleAlle(P).Single(a => a.adre_key_adre == 10);
            Assert.Equal(("Anna Meier", "Holstenstr.", "24103", "Kiel", "anna@x.de", "Stammkundin"), (anna.adre_name1, anna.adre_strasse, anna.adre_plz, anna.adre_ort, anna.adre_email, anna.adre_memo));
            // The pairs come back ordered by postcode, 20095 before 24103, even though Kiel was
            // saved first.
            Assert.Equal(new[] { ("20095", "Hamburg"), ("24103", "Kiel") }, mapper.HoleAlleOrte(P).Select(a => (a.adre_plz, a.adre_ort)));

            // The filter casts the decrypted name to varchar(60), so LIKE "Anna%" matches only
            // Anna Meier.
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60))", "Anna%") };
            Adre mitBezeichnung = mapper.HoleAlleMitBezeichnungFuerFilter(P, filter).Single();
            Assert.Equal(("Deutschland", "Frau", "Anna Meier"), (mitBezeichnung.land_bez, mitBezeichnung.anre_kurz, mitBezeichnung.adre_name1));

            anna.adre_ort = "Altenholz";
            // The status is set to Geaendert before saving the changed town.
            anna.Status = ElementStatus.Geaendert;
            mapper.Speichere(P, anna);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(a => a.adre_key_adre == 11));
            Assert.Equal("Altenholz", mapper.HoleAlle(P).Single().adre_ort);
        }

        [Fact]
        public void KdapEnc_speichert_verschluesselt_und_liest_filtert_aendert_im_Klartext()
        {
            IDbZugriff db = TestDatenbank.Neue();
            var mapper = new KdapEncMapper();
            // The mapper gets the IDbZugriff returned by Neue before its first Speichere.
            mapper.InitialisiereMapper(db);
            var anna = new Kdap { kdap_mandant = 1, kdap_key_kund = 10, kdap_key_kdap = 1, kdap_name = "Anna Meier", kdap_mail = "anna@x.de", kdap_telefon = "0431 1", kdap_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
            var bert = new Kdap { kdap_mandant = 1, kdap_key_kund = 10, kdap_key_kdap = 2, kdap_name = "Bert Paulsen", kdap_position = "Einkauf", Status = ElementStatus.Neu };

            mapper.Speichere(TestDatenbank.Parameter, anna);
            mapper.Speichere(TestDatenbank.Parameter, bert);

            var gespeichert = TestDatenbank.Lies("SELECT kdap_name, kdap_mail, kdap_position FROM dbo.kdap WHERE kdap_key_kdap = 1").Single();
            Assert.IsType<byte[]>(gespeichert["kdap_name"]);
            Assert.IsType<byte[]>(gespeichert["kdap_mail"]);
            Assert.Equal(DBNull.Value, gespeichert["kdap_position"]);
            var gelesen = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(k => k.kdap_key_kdap).ToList();
            Assert.Equal(("Anna Meier", "anna@x.de", "0431 1", (string)null), (gelesen[0].kdap_name, gelesen[0].kdap_mail, gelesen[0].kdap_telefon, gelesen[0].kdap_position));
            Assert.Equal(("Bert Paulsen", "Einkauf"), (gelesen[1].kdap_name, gelesen[1].kdap_position));

            // The cast here uses nvarchar(120), and "%Paul%" matches only Bert Paulsen (key 2).
            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120))", "%Paul%") };
            Assert.Equal(2, mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter).Single().kdap_key_kdap);

            // The renamed contact is saved without changing Status and must read back as "Bert
            // Petersen".
            gelesen[1].kdap_name = "Bert Petersen";
            mapper.Speichere(TestDatenbank.Parameter, gelesen[1]);
            Assert.Equal("Bert Petersen", mapper.HoleAlle(TestDatenbank.Parameter).Single(k => k.kdap_key_kdap == 2).kdap_name);
        }

        /// <summary>Legt einen Kunden an, dessen Kurzname wie in der verschlüsselten Datenbank gespeichert ist.</summary>
        private static void _VerschluesselterKunde(int keyKund, string kurz)
        {
            // The short name is written as ENCRYPTBYKEY ciphertext directly in SQL, after the
            // statement passes through EncryptionMapperHelper.PasseStatementAn. The voucher tests
            // can then resolve customer keys to names stored encrypted.
            TestDatenbank.Fuehre(EncryptionMapperHelper.PasseStatementAn(
                "INSERT dbo.kund (kund_mandant, kund_key_kund, kund_kurz) VALUES (1, " + keyKund + ", ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), '" + kurz + "'))"));
        }

        private static string _Datei(string name)
        {
            return Path.Combine(Path.GetTempPath(), "ElvoNexTests", Guid.NewGuid().ToString("N"), name);
        }

        [Fact]
        public void GutscheinEnc_liest_und_exportiert_Kaeufer_und_Einloeser_im_Klartext()
        {
            TestDatenbank.Neue();
            _VerschluesselterKunde(100, "Meier");
            _VerschluesselterKunde(101, "Schulz");
            var mapper = new GutscheinEncMapper();
            // Two vouchers, 0001 and 0002, are created with no buyer or redeemer.
            mapper.ErzeugeNeueGutscheine(P, new ObservableCollection<Gutschein>
            {
                new Gutschein { Mandant = 1, GutscheinArt = 3, Nummer = "0001", KeyFili = 5, KassKasse = 2, GutscheinStatus = (byte)GutsStatusEnum.Freigegeben, Erzeugt = new DateTime(2026, 1, 2), GueltigVon = new DateTime(2026, 1, 2), GueltigBis = new DateTime(2099, 12, 31), BetragErstellt = 25m, Status = ElementStatus.Neu },
                new Gutschein { Mandant = 1, GutscheinArt = 3, Nummer = "0002", KeyFili = 5, KassKasse = 2, GutscheinStatus = (byte)GutsStatusEnum.Freigegeben, Erzeugt = new DateTime(2026, 1, 2), GueltigVon = new DateTime(2026, 1, 2), GueltigBis = new DateTime(2099, 12, 31), BetragErstellt = 10m, Status = ElementStatus.Neu }
            });
            // Only voucher 0001 gets buyer 100 (Meier) and redeemer 101 (Schulz), set in plain
            // SQL.
            TestDatenbank.Fuehre("UPDATE dbo.guts SET guts_verkauft_an = 100, guts_eingeloest_von = 101 WHERE guts_nummer = '0001'");

            var gelesen = mapper.HoleAlleFuerFilter(P, new List<Filterkriterium>()).OrderBy(g => g.Nummer).ToList();
            Assert.Equal(("Meier", "Schulz"), (gelesen[0].VerkauftAn, gelesen[0].EingeloestVon));
            // A voucher without linked customers yields empty strings rather than null for both
            // names.
            Assert.Equal(("", ""), (gelesen[1].VerkauftAn, gelesen[1].EingeloestVon));

            string datei = _Datei("guts.csv");
            // The export with an empty filter returns an error list, which must be empty.
            Assert.False(mapper.ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), datei).HatFehler());
            // The voucher row is found by its quoted number. Fields are double-quoted and
            // separated by semicolons, and both customer names must appear decrypted.
            string zeile = File.ReadAllLines(datei).Single(z => z.Contains("\"0001\""));
            Assert.Contains(";\"Schulz\";", zeile);
            Assert.Contains(";\"Meier\";", zeile);
        }

        [Fact]
        public void GutscheinHistorieEnc_liest_den_Kunden_des_Bons_im_Klartext()
        {
            TestDatenbank.Neue();
            _VerschluesselterKunde(100, "Meier");
            // The history row points guth_bon_kunde at customer 100, whose name is stored
            // encrypted. Status and action are the enum values cast to int.
            TestDatenbank.Fuehre("INSERT dbo.guth (guth_mandant, guth_nummer, guth_key_guta, guth_key_fili, guth_Kasse, guth_Status, guth_aktion, guth_Betrag_erstellt, guth_bon_kunde, guth_editor, guth_Editdat) " +
                                 "VALUES (1, 'A1', 3, 5, 2, " + (int)GutscheinStatusEnummerator.Verkauft + ", " + (int)GutscheinAktionStatusEnum.Verkauf + ", 20, 100, 4, '2026-05-06 07:08:09')");

            GutscheinHistorie historie = new GutscheinHistorieEncMapper().HoleAlleFuerFilter(P, new List<Filterkriterium>()).Single();

            // Kunde holds the decrypted short name of customer 100.
            Assert.Equal(("A1", "Meier"), (historie.Nummer, historie.Kunde));
        }

        [Fact]
        public void WarengruppeEnc_exportiert_bei_geoeffnetem_Schluessel_wie_der_unverschluesselte_Mapper()
        {
            TestDatenbank.Neue();
            // Rows for mandant 1 and mandant 2 let the export show which mandant's rows it writes.
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_kurz, wgru_bez, wgru_WEB_GG) VALUES (1, '100', 'Hemd', 'Hemden', 3)");
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_WEB_GG) VALUES (2, '300', 'anderer Mandant', 0)");
            string verschluesselt = _Datei("wgru.csv");
            string unverschluesselt = _Datei("wgru.csv");

            Assert.False(new WarengruppeEncMapper().ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), verschluesselt).HatFehler());
            new WarengruppeMapper().ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), unverschluesselt);

            // Exactly two lines are expected, and the encrypted and plain mappers must then
            // produce identical files line for line.
            Assert.Equal(2, File.ReadAllLines(verschluesselt).Length);
            Assert.Equal(File.ReadAllLines(unverschluesselt), File.ReadAllLines(verschluesselt));
        }

        [Fact]
        public void KundEnc_speichert_verschluesselt_und_findet_Kunden_nach_Nummer_Suchtext_und_verschluesselter_Adresse()
        {
            TestDatenbank.Neue();
            var mapper = new KundEncMapper();
            // Several customer fields are set so each can be checked for encryption; kund_spr is
            // expected to stay plain.
            mapper.Speichere(P, new Kund { kund_mandant = 1, kund_key_kund = 10, kund_kund = 100, kund_kurz = "Meier", kund_memo = "Stammkunde", kund_kundenkarte = "K-77", kund_ust_ident = "DE123", kund_notiz1 = "Notiz", kund_spr = "DE", Status = ElementStatus.Neu });
            mapper.Speichere(P, new Kund { kund_mandant = 1, kund_key_kund = 11, kund_kund = 101, kund_kurz = "Schulz", kund_spr = "DE", Status = ElementStatus.Neu });
            new AdrekMapper().Speichere(P, new Adre { adre_typ = 2, adre_key_adre = 10, adre_ansart = 1, adre_mandant = 1, adre_name1 = "Meier", adre_name2 = "Eva", adre_strasse = "Hafenstr.", adre_hausnummer = "3", adre_plz = "24103", adre_ort = "Kiel", Status = ElementStatus.Neu });

            var gespeichert = TestDatenbank.Lies("SELECT kund_kurz, kund_memo, kund_USt_Ident, kund_spr FROM dbo.kund WHERE kund_key_kund = 10").Single();
            Assert.Equal((typeof(byte[]), typeof(byte[]), typeof(byte[]), (object)"DE"), (gespeichert["kund_kurz"].GetType(), gespeichert["kund_memo"].GetType(), gespeichert["kund_USt_Ident"].GetType(), gespeichert["kund_spr"]));
            Kund meier = mapper.HoleAlle(P).Single(k => k.kund_key_kund == 10);
            // kund_notiz2 was never set and reads back as null.
            Assert.Equal(("Meier", "Stammkunde", "K-77", "DE123", "Notiz", (string)null), (meier.kund_kurz, meier.kund_memo, meier.kund_kundenkarte, meier.kund_ust_ident, meier.kund_notiz1, meier.kund_notiz2));
            Assert.Equal("Schulz", mapper.HoleKundeFuerKundenNr(P, 101).kund_kurz);
            // The * wildcards let "*eie*" match "Meier" but not "Schulz"; 10 is passed as the
            // result limit.
            Assert.Equal(new[] { "Meier" }, mapper.HoleSuchergebnis(P, "*eie*", 10).Select(k => k.kund_kurz));
            var adresse = new Adre { adre_name1 = "Meier", adre_name2 = "Eva", adre_strasse = "Hafenstr.", adre_hausnummer = "3", adre_plz = "24103", adre_ort = "Kiel" };
            Assert.Equal(new[] { 10 }, mapper.ErmittleKundenFuerAdresse(P, adresse).Select(k => k.kund_key_kund));

            meier.kund_kurz = "Meier-Lange";
            mapper.Speichere(P, meier);
            // Customer 11 is deleted, so the Single() below sees only the renamed Meier row.
            mapper.Loesche(P, mapper.HoleAlle(P).Single(k => k.kund_key_kund == 11));
            Assert.Equal("Meier-Lange", mapper.HoleAlle(P).Single().kund_kurz);
        }

        [Fact]
        public void KundSucheEnc_sucht_in_entschluesselter_Kurzbezeichnung_Adresse_und_Ansprechpartnern()
        {
            TestDatenbank.Neue();
            var kunden = new KundEncMapper();
            kunden.Speichere(P, new Kund { kund_mandant = 1, kund_key_kund = 1, kund_kund = 1001, kund_kurz = "Meier", Status = ElementStatus.Neu });
            kunden.Speichere(P, new Kund { kund_mandant = 1, kund_key_kund = 2, kund_kund = 1002, kund_kurz = "Schulz", Status = ElementStatus.Neu });
            var adressen = new AdrekMapper();
            adressen.Speichere(P, new Adre { adre_typ = 2, adre_key_adre = 1, adre_ansart = 1, adre_mandant = 1, adre_name1 = "Meier", adre_ort = "Köln", Status = ElementStatus.Neu });
            adressen.Speichere(P, new Adre { adre_typ = 2, adre_key_adre = 2, adre_ansart = 1, adre_mandant = 1, adre_name1 = "Schulz", adre_ort = "Kiel", Status = ElementStatus.Neu });
            adressen.Speichere(P, new Adre { adre_typ = 2, adre_key_adre = 2, adre_ansart = 2, adre_mandant = 1, adre_name1 = "Meier-Schulz", adre_ort = "Köln", Status = ElementStatus.Neu });
            // A contact person named Anna is added for customer 2.
            new KdapEncMapper().Speichere(P, new Kdap { kdap_mandant = 1, kdap_key_kund = 2, kdap_key_kdap = 1, kdap_name = "Anna", Status = ElementStatus.Neu });
            var mapper = new KundSucheEncMapper();
            // The filter compares the decrypted town, cast to char(30), with "Köln".
            var koeln = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "CAST(DECRYPTBYKEY(adre_ort) AS char(30))", "Köln") };

            // Only customer 1001 matches "*Meier".
            Assert.Equal(new[] { 1001m }, mapper.HoleSuchergebnis(P, "*Meier", 10).Select(k => k.kund_kund));
            // "100?" matches both customer numbers, 1001 and 1002. The results carry the short
            // names "Meier" and "Schulz" in kdap_name.
            Assert.Equal(new[] { "Meier", "Schulz" }, mapper.HoleSuchergebnis(P, "100?", 10).Select(k => k.kdap_name));
            // Only customer 1 has Köln as its ansart 1 address; customer 2's Köln address is
            // ansart 2, so only 1001 is returned.
            Assert.Equal(new[] { 1001m }, mapper.HoleAlleFuerFilter(P, koeln).Select(k => k.kund_kund));
            // With an empty filter, limit 10 and true, the only result is the contact person Anna.
            Assert.Equal(new[] { "Anna" }, mapper.HoleKundenFuerFilter(P, new List<Filterkriterium>(), 10, true).Select(k => k.kdap_name));
            mapper.SucheKundenMitAllenAdressen();
            Assert.Equal(new[] { 1001m, 1002m }, mapper.HoleSuchergebnis(P, "*Meier*", 10).Select(k => k.kund_kund));
        }

        [Fact]
        public void Bankdaten_ohne_IBAN_und_mit_leerem_BIC_bleiben_leer_die_Kontonummer_wird_verschluesselt()
        {
            TestDatenbank.Neue();
            var mapper = new BankMapper();
            // The IBAN is null and the BIC is an empty string, to show that both are kept apart
            // from the encrypted account number.
            mapper.Speichere(P, new Bank { bank_mandant = 1, bank_key_bank = 10, bank_bank = 1, bank_konto = "123456", bank_iban = null, bank_swift_bic = "", Status = ElementStatus.Neu });

            var gespeichert = TestDatenbank.Lies("SELECT bank_konto, bank_iban, bank_swift_bic FROM dbo.bank").Single();
            // Null is stored as DBNull and the empty BIC stays "", so neither is encrypted.
            Assert.Equal((DBNull.Value, (object)""), (gespeichert["bank_iban"], gespeichert["bank_swift_bic"]));
            // The stored account number differs from the plain "123456".
            Assert.NotEqual("123456", gespeichert["bank_konto"]);
            Bank gelesen = mapper.HoleAlle(P).Single();
            // Reading back restores "123456" and keeps null and "" distinct.
            Assert.Equal(("123456", (string)null, ""), (gelesen.bank_konto, gelesen.bank_iban, gelesen.bank_swift_bic));
        }
    }
}
