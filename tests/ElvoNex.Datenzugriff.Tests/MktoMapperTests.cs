/*
 * Tests the mail account mapper. Accounts are saved and their sensitive columns are checked in raw
 * form. They are then read back with or without the decrypted password and selected for SMTP
 * sending or mail retrieval by connection type and format. Finally they are changed and deleted.
 * _Konto derives every column value from the key, so each stored value can be matched to its
 * account; only key 1 gets a client id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class MktoMapperTests
    {
        private static readonly ServerParameter _P = TestDatenbank.Parameter;

        private static Mkto _Konto(int key, string kennzeichen, MkTo_Mailserververbindungsart art, string format)
        {
            return new Mkto
            {
                mkto_mandant = 1, mkto_key_mkto = key, mkto_mkto = kennzeichen, mkto_bez = "Konto " + kennzeichen, mkto_name = "Filiale",
                mkto_adresse = "konto" + key + "@example.org", mkto_server = "mail.example.org", mkto_port = 587, mkto_login = "login" + key,
                mkto_passwort_entschluesselt = "geheim" + key, mkto_client_id = key == 1 ? "client" : null, mkto_ssl_tls = 1,
                mkto_mailserververbindungsart = (byte)art, mkto_format = format, mkto_editor = 7, mkto_editdat = new DateTime(2026, 4, 5),
                mkto_kopie_adresse = "kopie@example.org", mkto_token = "token" + key, mkto_session_max_email = 50, Status = ElementStatus.Neu
            };
        }

        [Fact]
        public void Mailkonten_verschluesselt_speichern_und_lesen()
        {
            TestDatenbank.Neue();
            var mapper = new MktoMapper();
            // After a single new account is saved, the inserted key "1" is reported through
            // AktuelleFehlermeldungen.
            mapper.Speichere(_P, _Konto(1, "1", MkTo_Mailserververbindungsart.Smtp, null));
            Assert.Equal("1", mapper.AktuelleFehlermeldungen.EingefuegterSchluessel);
            var liste = new List<Mkto> { _Konto(2, "2", MkTo_Mailserververbindungsart.Imap, "EML"), _Konto(3, "4", MkTo_Mailserververbindungsart.GoogleGmail, "PDF") };
            mapper.SpeichereListe(_P, liste);
            // The list is saved twice; HoleKurzliste later counts three accounts, so no duplicates
            // arise.
            mapper.SpeichereListe(_P, liste);

            Dictionary<string, object> gespeichert = TestDatenbank.Lies("SELECT * FROM dbo.mkto WHERE mkto_key_mkto = 1").Single();
            // Each listed column must be non-empty in the raw row and differ from its plain value;
            // mkto_passwort is compared with the value given as mkto_passwort_entschluesselt.
            var klartexte = new Dictionary<string, string> { ["mkto_login"] = "login1", ["mkto_adresse"] = "konto1@example.org", ["mkto_client_id"] = "client", ["mkto_passwort"] = "geheim1", ["mkto_kopie_adresse"] = "kopie@example.org", ["mkto_token"] = "token1" };
            foreach (var klartext in klartexte)
            {
                Assert.False(string.IsNullOrEmpty((string)gespeichert[klartext.Key]), klartext.Key);
                Assert.NotEqual(klartext.Value, gespeichert[klartext.Key]);
            }
            // A null client id is stored as an empty string.
            Assert.Equal("", TestDatenbank.Lies("SELECT mkto_client_id FROM dbo.mkto WHERE mkto_key_mkto = 2").Single()["mkto_client_id"]);

            // The plain read decrypts login, addresses and client id but leaves the password null;
            // an unknown key returns null.
            Mkto gelesen = mapper.HoleEmailKontodatenFuer(_P, 1);
            Assert.Equal(("login1", "konto1@example.org", "client", "kopie@example.org", 587), (gelesen.mkto_login, gelesen.mkto_adresse, gelesen.mkto_client_id, gelesen.mkto_kopie_adresse, gelesen.mkto_port));
            Assert.Null(gelesen.mkto_passwort_entschluesselt);
            Assert.Null(mapper.HoleEmailKontodatenFuer(_P, 9));
            // Saving a record without a decrypted password keeps the stored one, since the next
            // read still yields geheim1.
            mapper.Speichere(_P, gelesen);

            Mkto mitKennwort = mapper.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(_P, 1);
            Assert.Equal(("login1", "geheim1", "token1"), (mitKennwort.mkto_login, mitKennwort.mkto_passwort_entschluesselt, mitKennwort.mkto_token));

            // Only account 1 uses SMTP, so both SMTP lists hold just that account, with and
            // without the password.
            Mkto versand = mapper.HoleAlleMailkontenFuerSmtpVersandMitEntschluesseltemPasswort(_P).Single();
            Assert.Equal((1, "geheim1"), (versand.mkto_key_mkto, versand.mkto_passwort_entschluesselt));
            Assert.Equal(1, mapper.HoleAlleMailkontenFuerSmtpVersandOhneEntschluesseltemPasswort(_P).Single().mkto_key_mkto);
            // Retrieval accounts are chosen by format: EML gives account 2, PDF gives account 3.
            Mkto abruf = mapper.HoleAlleMailkontenFuerMailAbrufMitEntschluesseltemPasswort(_P, "EML").Single();
            Assert.Equal((2, "geheim2", "login2"), (abruf.mkto_key_mkto, abruf.mkto_passwort_entschluesselt, abruf.mkto_login));
            Assert.Equal(3, mapper.HoleAlleMailkontenFuerMailAbrufOhneEntschluesseltemPasswort(_P, "PDF").Single().mkto_key_mkto);

            // With identifiers 1, 2 and 4 in use, the expected new one is 3, the free gap rather
            // than the highest plus one.
            Assert.Equal("3", mapper.HoleNeuesKennzeichen(_P));
            Assert.Equal(3, mapper.HoleKurzliste(_P).Count);

            mitKennwort.mkto_bez = "Versandkonto";
            mitKennwort.mkto_passwort_entschluesselt = "neu";
            mapper.Speichere(_P, mitKennwort);
            // The changes are saved twice, and then retrieval account 2 is deleted, leaving keys 1
            // and 3. Login and token keep their values after the password change.
            mapper.Speichere(_P, mitKennwort);
            mapper.Loesche(_P, abruf);
            Mkto geaendert = mapper.HoleEmailKontodatenMitEntschluesseltemKennwortFuer(_P, 1);
            Assert.Equal(("Versandkonto", "neu", "login1", "token1"), (geaendert.mkto_bez, geaendert.mkto_passwort_entschluesselt, geaendert.mkto_login, geaendert.mkto_token));
            Assert.Equal(new[] { 1, 3 }, mapper.HoleAlle(_P).Select(m => m.mkto_key_mkto).OrderBy(k => k));
        }
    }
}
