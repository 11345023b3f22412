using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using ElvoNex.Backend.Basis;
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

        /// <summary>Legt einen Kunden an, dessen Kurzname wie in der verschlüsselten Datenbank gespeichert ist.</summary>
        private static void _VerschluesselterKunde(int keyKund, string kurz)
        {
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
            mapper.ErzeugeNeueGutscheine(P, new ObservableCollection<Gutschein>
            {
                new Gutschein { Mandant = 1, GutscheinArt = 3, Nummer = "0001", KeyFili = 5, KassKasse = 2, GutscheinStatus = (byte)GutsStatusEnum.Freigegeben, Erzeugt = new DateTime(2026, 1, 2), GueltigVon = new DateTime(2026, 1, 2), GueltigBis = new DateTime(2099, 12, 31), BetragErstellt = 25m, Status = ElementStatus.Neu },
                new Gutschein { Mandant = 1, GutscheinArt = 3, Nummer = "0002", KeyFili = 5, KassKasse = 2, GutscheinStatus = (byte)GutsStatusEnum.Freigegeben, Erzeugt = new DateTime(2026, 1, 2), GueltigVon = new DateTime(2026, 1, 2), GueltigBis = new DateTime(2099, 12, 31), BetragErstellt = 10m, Status = ElementStatus.Neu }
            });
            TestDatenbank.Fuehre("UPDATE dbo.guts SET guts_verkauft_an = 100, guts_eingeloest_von = 101 WHERE guts_nummer = '0001'");

            var gelesen = mapper.HoleAlleFuerFilter(P, new List<Filterkriterium>()).OrderBy(g => g.Nummer).ToList();
            Assert.Equal(("Meier", "Schulz"), (gelesen[0].VerkauftAn, gelesen[0].EingeloestVon));
            Assert.Equal(("", ""), (gelesen[1].VerkauftAn, gelesen[1].EingeloestVon));

            string datei = _Datei("guts.csv");
            Assert.False(mapper.ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), datei).HatFehler());
            string zeile = File.ReadAllLines(datei).Single(z => z.Contains("\"0001\""));
            Assert.Contains(";\"Schulz\";", zeile);
            Assert.Contains(";\"Meier\";", zeile);
        }

        [Fact]
        public void GutscheinHistorieEnc_liest_den_Kunden_des_Bons_im_Klartext()
        {
            TestDatenbank.Neue();
            _VerschluesselterKunde(100, "Meier");
            TestDatenbank.Fuehre("INSERT dbo.guth (guth_mandant, guth_nummer, guth_key_guta, guth_key_fili, guth_Kasse, guth_Status, guth_aktion, guth_Betrag_erstellt, guth_bon_kunde, guth_editor, guth_Editdat) " +
                                 "VALUES (1, 'A1', 3, 5, 2, " + (int)GutscheinStatusEnummerator.Verkauft + ", " + (int)GutscheinAktionStatusEnum.Verkauf + ", 20, 100, 4, '2026-05-06 07:08:09')");

            GutscheinHistorie historie = new GutscheinHistorieEncMapper().HoleAlleFuerFilter(P, new List<Filterkriterium>()).Single();

            Assert.Equal(("A1", "Meier"), (historie.Nummer, historie.Kunde));
        }

        [Fact]
        public void WarengruppeEnc_exportiert_bei_geoeffnetem_Schluessel_wie_der_unverschluesselte_Mapper()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_kurz, wgru_bez, wgru_WEB_GG) VALUES (1, '100', 'Hemd', 'Hemden', 3)");
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_WEB_GG) VALUES (2, '300', 'anderer Mandant', 0)");
            string verschluesselt = _Datei("wgru.csv");
            string unverschluesselt = _Datei("wgru.csv");

            Assert.False(new WarengruppeEncMapper().ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), verschluesselt).HatFehler());
            new WarengruppeMapper().ErmittelUndSchreibeDaten(P, new List<Filterkriterium>(), unverschluesselt);

            Assert.Equal(2, File.ReadAllLines(verschluesselt).Length);
            Assert.Equal(File.ReadAllLines(unverschluesselt), File.ReadAllLines(verschluesselt));
        }

        [Fact]
        public void Ohne_geoeffneten_Schluessel_wird_NULL_geschrieben_und_gelesen()
        {
            IDbZugriff db = TestDatenbank.Neue();
            var mapper = new KdapEncMapper();
            mapper.InitialisiereMapper(db);
            var abfragen = new AbfragenAusfuehrer();
            abfragen.Initialisiere(db);
            mapper.Speichere(P, new Kdap { kdap_mandant = 1, kdap_key_kund = 10, kdap_key_kdap = 1, kdap_name = "Anna", Status = ElementStatus.Neu });
            Assert.Equal("Anna", mapper.HoleAlle(P).Single().kdap_name);
            const string lies = "SELECT CAST(DECRYPTBYKEY(kdap_name) AS nvarchar(120)) FROM dbo.kdap";

            Assert.Equal(DBNull.Value, abfragen.ErmittleWertAusStatement(P, lies, null));
            Assert.Equal("Anna", abfragen.ErmittleWertAusStatement(P, EncryptionMapperHelper.PasseStatementAn(lies), null));
            Assert.Equal(DBNull.Value, abfragen.ErmittleWertAusStatement(P, lies, null));
            abfragen.FuehreStatementAus(P, "UPDATE dbo.kdap SET kdap_name = ENCRYPTBYKEY(Key_Guid('KEY_FENNEBEX_DSGVO'), 'Berta')", null, System.Data.CommandType.Text);
            Assert.Equal(DBNull.Value, TestDatenbank.Wert("SELECT kdap_name FROM dbo.kdap"));
        }

        [Fact]
        public void Option_5010_sagt_ob_die_Datenbank_verschluesselt_ist()
        {
            IDbZugriff db = TestDatenbank.Neue();
            var opti = new OptiImplementation();
            opti.InitialisiereImplementation(db);
            Assert.False(opti.HoleBoolWertMitDefault(P, 5010, false));
            Assert.True(opti.HoleBoolWertMitDefault(P, 5010, true));

            TestDatenbank.Fuehre("INSERT dbo.opti (opti_mandant, opti_option, opti_wert) VALUES (1, 5010, '1'), (2, 5010, '0'), (1, 5011, '0')");

            Assert.True(opti.HoleBoolWertMitDefault(P, 5010, false));
            Assert.False(opti.HoleBoolWertMitDefault(P, 5011, true));
            Assert.False(opti.HoleBoolWertMitDefault(new ServerParameter { Mandant = 2 }, 5010, true));
        }
    }
}
