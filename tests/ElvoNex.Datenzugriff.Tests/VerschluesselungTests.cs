using System;
using System.Collections.Generic;
using System.Linq;
using ElvoNex.Implementationen;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die Mapper der verschlüsselten Datenbank: gespeichert wird der Geheimtext, gelesen der Klartext.
    /// </summary>
    public class VerschluesselungTests
    {
        private static readonly ServerParameter P = TestDatenbank.Parameter;

        [Fact]
        public void Anrek_speichert_verschluesselt_und_findet_Schluessel_fuer_Anreden_im_Klartext()
        {
            TestDatenbank.Neue();
            var mapper = new AnrekMapper();
            mapper.Speichere(P, new Anre { anre_anre = 1, anre_mandant = 1, anre_kurz = "Herr", anre_kopf = "Herrn", anre_brief = "Sehr geehrter Herr", Status = ElementStatus.Neu });
            mapper.Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", Status = ElementStatus.Neu });

            Assert.IsType<byte[]>(TestDatenbank.Wert("SELECT anre_Brief FROM dbo.anrek WHERE anre_Anre = 1"));
            Anre herr = mapper.HoleAlle(P).Single(a => a.anre_anre == 1);
            Assert.Equal(("Herr", "Herrn", "Sehr geehrter Herr"), (herr.anre_kurz, herr.anre_kopf, herr.anre_brief));
            Assert.Equal(new[] { 2m }, mapper.ErmittleSchluesselFuerAnrede(P, "'Frau', 'Dr.'").Select(a => a.anre_anre));

            herr.anre_kopf = "Herrn Dr.";
            mapper.Speichere(P, herr);
            mapper.Loesche(P, mapper.HoleAlle(P).Single(a => a.anre_anre == 2));
            Assert.Equal("Herrn Dr.", mapper.HoleAlle(P).Single().anre_kopf);
        }

        [Fact]
        public void Adrek_speichert_verschluesselt_und_liest_mit_Anrede_Orten_und_Filter_im_Klartext()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT INTO dbo.land (land_mandant, land_land, land_bez) VALUES (1, 'D', 'Deutschland')");
            new AnrekMapper().Speichere(P, new Anre { anre_anre = 2, anre_mandant = 1, anre_kurz = "Frau", Status = ElementStatus.Neu });
            var mapper = new AdrekMapper();
            mapper.SpeichereListe(P, new List<Adre>
            {
                new Adre { adre_typ = 1, adre_key_adre = 10, adre_ansart = 1, adre_mandant = 1, adre_land = "D", adre_anre = 2, adre_name1 = "Anna Meier", adre_strasse = "Holstenstr.", adre_plz = "24103", adre_ort = "Kiel", adre_email = "anna@x.de", adre_memo = "Stammkundin", Status = ElementStatus.Neu },
                new Adre { adre_typ = 1, adre_key_adre = 11, adre_ansart = 1, adre_mandant = 1, adre_land = "D", adre_name1 = "Carl Brandt", adre_plz = "20095", adre_ort = "Hamburg", Status = ElementStatus.Neu }
            });

            Assert.False(mapper.AktuelleFehlermeldungen.HatFehler());
            var gespeichert = TestDatenbank.Lies("SELECT adre_name1, adre_ort, adre_land FROM dbo.adrek WHERE adre_key_adre = 10").Single();
            Assert.Equal((typeof(byte[]), typeof(byte[]), (object)"D"), (gespeichert["adre_name1"].GetType(), gespeichert["adre_ort"].GetType(), gespeichert["adre_land"]));
            Adre anna = mapper.HoleAlle(P).Single(a => a.adre_key_adre == 10);
            Assert.Equal(("Anna Meier", "Holstenstr.", "24103", "Kiel", "anna@x.de", "Stammkundin"), (anna.adre_name1, anna.adre_strasse, anna.adre_plz, anna.adre_ort, anna.adre_email, anna.adre_memo));
            Assert.Equal(new[] { ("20095", "Hamburg"), ("24103", "Kiel") }, mapper.HoleAlleOrte(P).Select(a => (a.adre_plz, a.adre_ort)));

            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "CAST(DECRYPTBYKEY(adre_name1) AS varchar(60))", "Anna%") };
            Adre mitBezeichnung = mapper.HoleAlleMitBezeichnungFuerFilter(P, filter).Single();
            Assert.Equal(("Deutschland", "Frau", "Anna Meier"), (mitBezeichnung.land_bez, mitBezeichnung.anre_kurz, mitBezeichnung.adre_name1));

            anna.adre_ort = "Altenholz";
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

            var filter = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Like, "CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120))", "%Paul%") };
            Assert.Equal(2, mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, filter).Single().kdap_key_kdap);

            gelesen[1].kdap_name = "Bert Petersen";
            mapper.Speichere(TestDatenbank.Parameter, gelesen[1]);
            Assert.Equal("Bert Petersen", mapper.HoleAlle(TestDatenbank.Parameter).Single(k => k.kdap_key_kdap == 2).kdap_name);
        }
    }
}
