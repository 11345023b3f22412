/*
 * Runs Kdap rows through KdapMapper against a freshly created test database in one sequence: two
 * inserts, a full read-back, the highest kdap_key_kdap for a customer, an update, a delete and the
 * short list. Each step works on the rows the step before left behind.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class KdapMapperTests
    {
        [Fact]
        public void Ansprechpartner_speichern_lesen_aendern_loeschen()
        {
            TestDatenbank.Neue();
            var mapper = new KdapMapper();
            var erster = new Kdap { kdap_mandant = 1, kdap_key_kund = 10, kdap_key_kdap = 1, kdap_name = "Anna", kdap_mail = "a@x.de", kdap_hauptansprechpartner = true, kdap_editor = 7, kdap_editdat = new DateTime(2026, 1, 2), Status = ElementStatus.Neu };
            // Bert has no mail and sets kdap_deleditor, so the two rows check a nullable short
            // coming back both as null (Anna) and as 3 (Bert).
            var zweiter = new Kdap { kdap_mandant = 1, kdap_key_kund = 10, kdap_key_kdap = 2, kdap_name = "Bert", kdap_deleditor = 3, kdap_editdat = new DateTime(2026, 1, 3), Status = ElementStatus.Neu };

            mapper.Speichere(TestDatenbank.Parameter, erster);
            mapper.Speichere(TestDatenbank.Parameter, zweiter);
            var gelesen = mapper.HoleAlle(TestDatenbank.Parameter).OrderBy(k => k.kdap_key_kdap).ToList();

            Assert.Equal(2, gelesen.Count);
            Assert.Equal(("Anna", "a@x.de", true, (short)7, new DateTime(2026, 1, 2), (short?)null), (gelesen[0].kdap_name, gelesen[0].kdap_mail, gelesen[0].kdap_hauptansprechpartner, gelesen[0].kdap_editor, gelesen[0].kdap_editdat, gelesen[0].kdap_deleditor));
            Assert.Equal((short?)3, gelesen[1].kdap_deleditor);
            // Both rows use kdap_key_kund 10 with keys 1 and 2, so the maximum for customer 10 is
            // 2.
            Assert.Equal(2, mapper.ErmittleMaxKeyKdapFuer(TestDatenbank.Parameter, 10));

            gelesen[1].kdap_telefon = "0431 1";
            mapper.Speichere(TestDatenbank.Parameter, gelesen[1]);
            // Bert is saved from his read-back instance and then Anna is deleted; the one row left
            // must carry the new phone number.
            mapper.Loesche(TestDatenbank.Parameter, gelesen[0]);

            Kdap rest = mapper.HoleAlle(TestDatenbank.Parameter).Single();
            Assert.Equal(("Bert", "0431 1"), (rest.kdap_name, rest.kdap_telefon));
            Assert.Single(mapper.HoleKurzliste(TestDatenbank.Parameter));
        }
    }
}
