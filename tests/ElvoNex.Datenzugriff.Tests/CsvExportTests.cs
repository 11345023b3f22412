/*
 * Tests the Warengruppen export of WarengruppeMapper.ErmittelUndSchreibeDaten. Rows and their
 * lookup tables are inserted with SQL, the export writes a file, and the file is read back line by
 * line to check the format. The second test gives a .zip name and opens the result as an archive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class CsvExportTests
    {
        /// <summary>
        /// Each call builds a path inside its own GUID-named folder under the temp directory, so
        /// files from different tests and runs do not clash.
        /// </summary>
        private static string _Datei(string name)
        {
            return Path.Combine(Path.GetTempPath(), "ElvoNexTests", Guid.NewGuid().ToString("N"), name);
        }

        [Fact]
        public void Warengruppen_werden_mit_Kopf_und_einer_Zeile_je_Warengruppe_exportiert()
        {
            TestDatenbank.Neue();
            // The first row fills every lookup column and puts double quotes into the description
            // to test escaping.
            TestDatenbank.Fuehre(@"INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_kurz, wgru_bez, wgru_gg, wgru_risiko, wgru_key_mwkz, wgru_aufs, wgru_praemie, wgru_WEB_GG)
                                   VALUES (1, '100', 'Hemd', 'Hemden ""Slim""', 'G1', 'R', 1, 2.5, 'P1', 3)");
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_WEB_GG) VALUES (1, '200', 'Hosen', 0)");
            // This row belongs to mandant 2 and must not be exported, which is why only the header
            // and two rows are expected.
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_WEB_GG) VALUES (2, '300', 'anderer Mandant', 0)");
            TestDatenbank.Fuehre("INSERT dbo.grga (grga_mandant, grga_gg, grga_bez) VALUES (1, 'G1', 'Konfektion')");
            TestDatenbank.Fuehre("INSERT dbo.risi (risi_mandant, risi_risiko, risi_bez) VALUES (1, 'R', 'Mode')");
            TestDatenbank.Fuehre("INSERT dbo.mwkz (mwkz_mandant, mwkz_key_mwkz, mwkz_bez) VALUES (1, 1, 'voll')");
            TestDatenbank.Fuehre("INSERT dbo.mwst (mwst_mandant, mwst_key_mwkz, mwst_ab, mwst_proz) VALUES (1, 1, '2007-01-01', 19)");
            // A second rate whose start lies in the future must not be used: the export shows 19,
            // not 21.
            TestDatenbank.Fuehre("INSERT dbo.mwst (mwst_mandant, mwst_key_mwkz, mwst_ab, mwst_proz) VALUES (1, 1, '2099-01-01', 21)");
            TestDatenbank.Fuehre("INSERT dbo.prae (prae_praemie, prae_bez, prae_ab) VALUES ('P1', 'Sommer', '2026-06-01')");
            string datei = _Datei("wgru.csv");

            FehlerObjekt fehler = new WarengruppeMapper().ErmittelUndSchreibeDaten(TestDatenbank.Parameter, new List<Filterkriterium>(), datei);

            Assert.False(fehler.HatFehler());
            string[] zeilen = File.ReadAllLines(datei);
            Assert.Equal(3, zeilen.Length);
            Assert.StartsWith("\"Warengruppe\";\"Kurzbezeichnung\";\"Bezeichnung\";\"Größengang Prio 1\";", zeilen[0]);
            Assert.EndsWith(";\"Onlineshop Bezeichnung\";\"Onlineshop Größengang\";\"Onlineshop Beschreibung\"", zeilen[0]);
            // Text is quoted with inner quotes doubled, numbers stay bare, decimals use a comma
            // (2,5), the date reads day.month.year, and each line ends with a semicolon.
            Assert.Equal("\"100\";\"Hemd\";\"Hemden \"\"Slim\"\"\";\"G1\";\"Konfektion\";;;;;\"R\";\"Mode\";1;\"voll\";19;2,5;\"P1\";\"Sommer\";01.06.2026;;;;3;", zeilen[1]);
            // Without lookups every joined field stays empty, while the Web GG value 0 is still
            // written.
            Assert.Equal("\"200\";;\"Hosen\";;;;;;;;;;;;;;;;;;;0;", zeilen[2]);

            // A filter on a column that does not exist comes back as error text naming the column,
            // not as an exception.
            var unbekannteSpalte = new List<Filterkriterium> { Filterkriterium.FilterkriteriumFuer(Filtertyp.Und, Operator.Gleich, "wgru_unbekannt", "1") };
            Assert.Contains("wgru_unbekannt", new WarengruppeMapper().ErmittelUndSchreibeDaten(TestDatenbank.Parameter, unbekannteSpalte, _Datei("fehler.csv")).ToString());
        }

        [Fact]
        public void Export_mit_Zip_Endung_packt_die_CSV_Datei()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.wgru (wgru_mandant, wgru_warengrp, wgru_bez, wgru_WEB_GG) VALUES (1, '200', 'Hosen', 0)");
            string datei = _Datei("wgru.zip");

            new WarengruppeMapper().ErmittelUndSchreibeDaten(TestDatenbank.Parameter, new List<Filterkriterium>(), datei);

            using (ZipArchive archiv = ZipFile.OpenRead(datei))
            {
                // The archive holds one entry, named like the zip file but with .csv. Splitting
                // its text on line feeds gives the header and one data row.
                Assert.Equal("wgru.csv", archiv.Entries.Single().Name);
                Assert.Equal(2, new StreamReader(archiv.Entries.Single().Open()).ReadToEnd().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
            }
        }
    }
}
