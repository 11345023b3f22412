/*
 * Tests the bank mapper on a fresh test database. Bank records are saved singly and as lists,
 * compared with the raw stored columns, read back, numbered, changed and deleted. Customer bank
 * data is returned only once option 5011 is set. _Bank builds a new record for tenant 1 with fixed
 * account data, varying only key, number, type and IBAN.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class BankMapperTests
    {
        private static ServerParameter P => TestDatenbank.Parameter;

        private static Bank _Bank(int keyBank, int nummer, byte typ, string iban)
        {
            return new Bank { bank_mandant = 1, bank_key_bank = keyBank, bank_bank = nummer, bank_bez = "Förde Sparkasse", bank_blz = "21050170", bank_konto = "123456", bank_iban = iban, bank_swift_bic = "NOLADE21KIE", bank_typ = typ, bank_scheck = true, Status = ElementStatus.Neu };
        }

        [Fact]
        public void Bankverbindungen_verschluesselt_speichern_entschluesselt_lesen_aendern_und_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new BankMapper();
            Bank erste = _Bank(10, 1, 2, "DE02210501700012345678");
            Bank[] liste = { _Bank(10, 2, 2, "DE02120300000000202051"), _Bank(11, 1, 1, "DE88100900001234567892") };
            // Each object is saved twice; HoleAlle later yields exactly three records, so the
            // second round adds no rows.
            mapper.Speichere(P, erste);
            mapper.SpeichereListe(P, liste);
            mapper.Speichere(P, erste);
            mapper.SpeichereListe(P, liste);
            // After saving, the objects in memory still hold the plain IBAN and account number.
            Assert.Equal(("DE02210501700012345678", "123456", "DE88100900001234567892"), (erste.bank_iban, erste.bank_konto, liste[1].bank_iban));

            // The raw row holds IBAN, account and BIC in a form different from the plain values.
            // bank_editor is 7 even though _Bank never sets it.
            var gespeichert = TestDatenbank.Lies("SELECT bank_iban, bank_konto, bank_swift_bic, bank_editor FROM dbo.bank WHERE bank_key_bank = 10 AND bank_bank = 1").Single();
            Assert.NotEqual("DE02210501700012345678", gespeichert["bank_iban"]);
            Assert.NotEqual("123456", gespeichert["bank_konto"]);
            Assert.NotEqual("NOLADE21KIE", gespeichert["bank_swift_bic"]);
            Assert.Equal((short)7, Convert.ToInt16(gespeichert["bank_editor"]));

            var alle = mapper.HoleAlle(P).OrderBy(b => b.bank_key_bank).ThenBy(b => b.bank_bank).ToList();
            Assert.Equal(new[] { "DE02210501700012345678", "DE02120300000000202051", "DE88100900001234567892" }, alle.Select(b => b.bank_iban));
            Assert.All(alle, b => Assert.Equal(("123456", "NOLADE21KIE", (bool?)true), (b.bank_konto, b.bank_swift_bic, b.bank_scheck)));
            // With two records stored for key 10, its highest number is 2; an unknown key gives 0.
            Assert.Equal(2, mapper.HoleHoechtseBankNummerFuerBank(P, 10));
            Assert.Equal(0, mapper.HoleHoechtseBankNummerFuerBank(P, 99));

            Bank zweite = alle[1];
            zweite.bank_iban = "DE75512108001245126199";
            zweite.Status = ElementStatus.Geaendert;
            mapper.Speichere(P, zweite);
            // The changed record is saved with status Geaendert, and the first one is deleted,
            // leaving two IBANs.
            mapper.Loesche(P, alle[0]);
            var rest = mapper.HoleAlle(P).OrderBy(b => b.bank_key_bank).ToList();
            Assert.Equal(new[] { "DE75512108001245126199", "DE88100900001234567892" }, rest.Select(b => b.bank_iban));
        }

        [Fact]
        public void Bankdaten_eines_Kunden_nur_mit_Option_5011()
        {
            TestDatenbank.Neue();
            var mapper = new BankMapper();
            mapper.Speichere(P, _Bank(10, 1, 2, "DE02210501700012345678"));
            mapper.Speichere(P, _Bank(10, 2, 1, "DE02120300000000202051"));

            // Without an opti row for option 5011, the customer lookup returns nothing.
            Assert.Empty(mapper.HoleBankdatenFuer(P, 10));
            TestDatenbank.Fuehre("INSERT dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (1, 5011, '1')");
            // With the option set to 1, key 10 yields a single record, number 1, although two are
            // stored for that key.
            Bank kundenbank = mapper.HoleBankdatenFuer(P, 10).Single();
            Assert.Equal((1, "DE02210501700012345678"), (kundenbank.bank_bank, kundenbank.bank_iban));
            Assert.Empty(mapper.HoleBankdatenFuer(P, 11));
        }
    }
}
