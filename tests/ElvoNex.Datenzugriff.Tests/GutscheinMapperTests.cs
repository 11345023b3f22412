/*
 * Tests for the voucher mappers. They create vouchers, read them back with data looked up from
 * other tables and derived fields, block one, and write vouchers and voucher history to
 * semicolon-separated CSV files. The lookup rows inserted by _Stammdaten supply the voucher type
 * name, branch number and login that the read and export must show.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class GutscheinMapperTests
    {
        /// <summary>
        /// Builds a voucher with type 3, branch 5, till 2 and creator 4, which are the keys
        /// _Stammdaten gives lookup rows for.
        /// </summary>
        private static Gutschein _Gutschein(string nummer, decimal betrag, DateTime gueltigBis, GutsStatusEnum status)
        {
            return new Gutschein { Mandant = 1, GutscheinArt = 3, Nummer = nummer, KeyFili = 5, KassKasse = 2, GutscheinStatus = (byte)status, Erzeugt = new DateTime(2026, 1, 2), ErzeugtVon = 4, GueltigVon = new DateTime(2026, 1, 2), GueltigBis = gueltigBis, BetragErstellt = betrag, Bemerkung = "Geschenk", Status = ElementStatus.Neu };
        }

        /// <summary>
        /// Inserts the voucher type name, the branch number 12 and the login for user 4 that the
        /// joins below must find.
        /// </summary>
        private static void _Stammdaten()
        {
            TestDatenbank.Fuehre("INSERT dbo.guta (guta_mandant, guta_key_guta, guta_bez) VALUES (1, 3, 'Geschenkgutschein')");
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili) VALUES (1, 5, 12)");
            TestDatenbank.Fuehre("INSERT dbo.benu (benu_userid, benu_login) VALUES (4, 'kasse1')");
        }

        [Fact]
        public void Gutscheine_erzeugen_lesen_sperren_und_exportieren()
        {
            TestDatenbank.Neue();
            _Stammdaten();
            var mapper = new GutscheinMapper();
            mapper.ErzeugeNeueGutscheine(TestDatenbank.Parameter, new ObservableCollection<Gutschein>
            {
                _Gutschein("GS0001", 25m, new DateTime(2099, 12, 31), GutsStatusEnum.Freigegeben),
                _Gutschein("0002", 10.5m, new DateTime(2020, 12, 31), GutsStatusEnum.Teileingeloest)
            });
            // Sets the redeemed amount to 0, so the remaining amount equals the created amount
            // (10.5 − 0 = 10.5).
            TestDatenbank.Fuehre("UPDATE dbo.guts SET guts_betrag_eingeloest = 0");

            var gelesen = mapper.HoleAlle(TestDatenbank.Parameter);
            // Results are expected sorted by number, and "0002" sorts before "GS0001".
            Assert.Equal(new[] { "0002", "GS0001" }, gelesen.Select(g => g.Nummer));
            // The prefix is the leading letters of the number, which is empty here. The status
            // text is Abgelaufen, not the stored partly redeemed status, because the end of
            // validity lies in the past.
            Assert.Equal(("", "Abgelaufen", 10.5m), (gelesen[0].Vorsatz, gelesen[0].GutscheinStatusText, gelesen[0].RestBetrag));
            Assert.Equal(("GS", "Freigegeben", "Geschenkgutschein", 12m, "kasse1"), (gelesen[1].Vorsatz, gelesen[1].GutscheinStatusText, gelesen[1].GutscheinArtBezeichnung, gelesen[1].Filiale, gelesen[1].ErzeugtVonText));

            Gutschein gesperrt = gelesen[1];
            // Sets the client again on the object read back before blocking it.
            gesperrt.Mandant = 1;
            gesperrt.Gesperrt = new DateTime(2026, 3, 4, 10, 11, 12);
            gesperrt.GesperrtVon = 4;
            mapper.GutscheineSperren(TestDatenbank.Parameter, new List<Gutschein> { gesperrt });
            Assert.Equal(new DateTime(2026, 3, 4, 10, 11, 12), mapper.HoleAlleFuerFilter(TestDatenbank.Parameter, new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "guts_nummer", "GS0001") }).Single().Gesperrt);

            string datei = Path.Combine(Path.GetTempPath(), "ElvoNexTests", Guid.NewGuid().ToString("N"), "guts.csv");
            // Writes to a new subfolder with a unique name, so the export has to create that
            // folder.
            Assert.False(mapper.ErmittelUndSchreibeDaten(TestDatenbank.Parameter, new List<Filterkriterium>(), datei).HatFehler());
            string[] zeilen = File.ReadAllLines(datei);
            Assert.Equal(3, zeilen.Length);
            Assert.StartsWith("\"Status\";\"Vorsatz\";\"Nummer\";\"Gutscheinart\";\"Ausgestellt\";", zeilen[0]);
            // Text fields are quoted and numbers and dates use German formats, so the amount 10.5
            // appears as 10,5; the fields from 10,5 to 10,5 are created amount, redeemed amount,
            // an empty field and remaining amount.
            Assert.Equal("\"Abgelaufen\";\"\";\"0002\";\"Geschenkgutschein\";02.01.2026;02.01.2026;31.12.2020;10,5;0;;10,5;12;2;\"kasse1\";;0;;;;;;;;\"Geschenk\"", zeilen[1]);
            // For the blocked voucher the block timestamp and the login of the blocking user fill
            // the two columns before the remark.
            Assert.Equal("\"Freigegeben\";\"GS\";\"GS0001\";\"Geschenkgutschein\";02.01.2026;02.01.2026;31.12.2099;25;0;;25;12;2;\"kasse1\";;0;;;;;;04.03.2026 10:11:12;\"kasse1\";\"Geschenk\"", zeilen[2]);
        }

        [Fact]
        public void Gutscheinhistorie_wird_mit_der_ermittelten_Aktion_exportiert()
        {
            TestDatenbank.Neue();
            _Stammdaten();
            // Inserts one history row with a created amount of 20 and a redeemed amount of 5. The
            // invariant culture keeps the decimal point valid in SQL, and a null amount or block
            // date becomes SQL NULL.
            Action<string, int, int, decimal?, string> buche = (nummer, aktion, status, vkIst, gesperrt) => TestDatenbank.Fuehre(
                "INSERT dbo.guth (guth_mandant, guth_nummer, guth_key_guta, guth_key_fili, guth_Kasse, guth_Status, guth_aktion, guth_Betrag_erstellt, guth_betrag_eingeloest, guth_vkist_gesamt, guth_gesperrt, guth_editor, guth_Editdat) " +
                $"VALUES (1, '{nummer}', 3, 5, 2, {status}, {aktion}, 20, 5, {(vkIst.HasValue ? vkIst.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "NULL")}, {gesperrt ?? "NULL"}, 4, '2026-05-06 07:08:09')");
            // A cancel action with a positive amount of 20 is expected to be exported as Verkauf.
            buche("A1", (int)GutscheinAktionStatusEnum.Verkaufsstorno, (int)GutscheinStatusEnummerator.Verkauft, 20m, null);
            // An unknown action with a negative amount of −5 is expected to be exported as
            // Einlösung.
            buche("A2", (int)GutscheinAktionStatusEnum.Unbekant, (int)GutscheinStatusEnummerator.Verkauft, -5m, null);
            buche("A3", (int)GutscheinAktionStatusEnum.Verkauf, (int)GutscheinStatusEnummerator.GesperrtMitAuszahlung, null, null);
            // A block date turns a sale into Gesperrt.
            buche("A4", (int)GutscheinAktionStatusEnum.Verkauf, (int)GutscheinStatusEnummerator.Verkauft, null, "'2026-05-07'");
            buche("A5", (int)GutscheinAktionStatusEnum.AendereGutschein, (int)GutscheinStatusEnummerator.Eingelöst, null, null);
            buche("A6", (int)GutscheinAktionStatusEnum.Verkaufsstorno, (int)GutscheinStatusEnummerator.AktiverVerkauf, null, null);
            string datei = Path.Combine(Path.GetTempPath(), "ElvoNexTests", Guid.NewGuid().ToString("N"), "guth.csv");

            new GutscheinHistorieMapper().ErmittelUndSchreibeDaten(TestDatenbank.Parameter, new List<Filterkriterium>(), datei);

            string[] zeilen = File.ReadAllLines(datei);
            Assert.StartsWith("\"Aktion\";\"Vorsatz\";\"Nummer\";", zeilen[0]);
            // The prefix A comes from number A1, the change time is split into a date column and a
            // time column, and 20;15 is the created amount and the remaining amount (20 − 5).
            Assert.Equal("\"Verkauf\";\"A\";\"A1\";\"Geschenkgutschein\";;;06.05.2026;07:08:09;12;2;;;20;15;;;\"kasse1\";", zeilen[1]);
            // The rows follow insert order, so the action texts for A2 to A6 appear in sequence.
            Assert.Equal(new[] { "Einlösung", "Gesperrt mit Auszahlung", "Gesperrt", "Gutschein geändert", "Gesperrt, aber aktiv verkauft" },
                zeilen.Skip(2).Select(z => z.Split(';')[0].Trim('"')));
        }
    }
}
