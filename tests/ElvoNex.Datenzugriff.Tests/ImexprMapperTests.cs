/*
 * Checks how ImexprMapper reads the till import log. It joins branch, till and receipt position
 * data, decodes the receipt key stored in impr_key_table, drops some rows and counts entries per
 * status. It also checks the oldest log date, which is null when the table is empty.
 */
using System;
using System.Linq;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    public class ImexprMapperTests
    {
        /// <summary>
        /// Formats a timestamp as a quoted SQL literal in invariant culture with milliseconds, so
        /// the order of the rows by time can be relied on.
        /// </summary>
        private static string _Datum(DateTime datum)
        {
            return "'" + datum.ToString("yyyy-MM-dd HH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'";
        }

        [Fact]
        public void Protokoll_des_Kassenimports_lesen_zaehlen_und_aeltestes_Datum_ermitteln()
        {
            TestDatenbank.Neue();
            var mapper = new ImexprMapper();
            Assert.Null(mapper.HoleAeltesteDatum(TestDatenbank.Parameter));
            DateTime heute = DateTime.Today.AddHours(8);
            // Thirty spaces followed by three ten-digit fields; the mapper reads these as till
            // start 7, receipt 42 and position 3, which match the kabp row below.
            string bon = new string(' ', 30) + "0000000007" + "0000000042" + "0000000003";
            TestDatenbank.Fuehre("INSERT dbo.fili (fili_mandant, fili_key_fili, fili_fili, fili_kurz) VALUES (1, 1, 11, 'Kiel')");
            TestDatenbank.Fuehre("INSERT dbo.kass (kass_mandant, kass_key_fili, kass_kasse, kass_bez, kass_typ) VALUES (1, 1, 1, 'Kasse 1', 1)");
            TestDatenbank.Fuehre("INSERT dbo.kabp (kabp_mandant, kabp_key_fili, kabp_kasse, kabp_key_kast, kabp_bonnr, kabp_bonpos, kabp_key_agru) VALUES (1, 1, 1, 7, 42, 3, 500)");
            TestDatenbank.Fuehre(@"INSERT dbo.impr (impr_mandant, impr_key_fili, impr_kasse, impr_impexp_nr, impr_fehler_nr, impr_datum, impr_status, impr_typ, impr_tabelle, impr_key_table, impr_memo) VALUES
                (1, 1, 1, 5, 1, " + _Datum(heute.AddDays(-1)) + @", 'Hinweis.', 1, 'kabp', '" + bon + @"', 'Artikel fehlt'),
                (1, 1, 1, 6, 0, " + _Datum(heute) + @", 'Hinweis.', 1, 'kabp', '" + bon + @"', 'Artikel fehlt'),
                (1, 1, 1, 6, 2, " + _Datum(heute.AddMinutes(1)) + @", 'Fehlerhafter Datensatz.', 2, 'arti', 'x', 'Preis fehlt'),
                (1, 1, 1, 7, 0, " + _Datum(heute.AddMinutes(2)) + @", 'Hinweis.', 1, 'arti', 'x', 'Bild fehlt'),
                (1, 1, 1, 8, 0, " + _Datum(heute) + @", 'Hinweis.', 3, 'arti', 'x', 'intern'),
                (1, 1, 1, 1, 0, '2020-01-01 00:00:00.000', 'Export-Fehler.', 1, 'arti', 'x', 'alt')");

            var protokoll = mapper.HoleAlle(TestDatenbank.Parameter);
            // Of six rows, the type 3 row and one of the two matching Artikel fehlt rows are
            // dropped, and the rest are expected newest first.
            Assert.Equal(new[] { "Bild fehlt", "Preis fehlt", "Artikel fehlt", "alt" }, protokoll.Select(p => p.impr_memo));
            // Trailing full stops are removed from the status texts.
            Assert.Equal(new[] { "Hinweis", "Fehlerhafter Datensatz", "Hinweis", "Export-Fehler" }, protokoll.Select(p => p.impr_status));
            Imexpr bonZeile = protokoll[2];
            // The Artikel fehlt row that is kept is the one with import number 5, and its decoded
            // receipt key leads to article group 500 through kabp.
            Assert.Equal((5, 7, 42, 3, 500, "Kiel", "Kasse 1", (byte)1, 1), (bonZeile.impr_impexp_nr, bonZeile.kassenstart, bonZeile.bonNr, bonZeile.bonpos, bonZeile.kabp_key_agru, bonZeile.fili_kurz, bonZeile.kass_bez, bonZeile.kass_kasse, bonZeile.fili_key_fili));
            // Rows for the arti table carry no receipt key, so their till start and article group
            // stay 0.
            Assert.Equal((0, 0), (protokoll[1].kassenstart, protokoll[1].kabp_key_agru));

            // The counts are expected for only two status groups, and the Fehler. group keeps its
            // full stop.
            Assert.Equal(new[] { ("Fehler.", 1), ("Hinweis", 2) }, mapper.HoleAnzahl(TestDatenbank.Parameter).Select(a => (a.impr_status, a.anzahl)).OrderBy(a => a.impr_status));
            Assert.Equal(2, mapper.HoleAnzahl(TestDatenbank.Parameter).Count);
            Assert.Equal(new DateTime(2020, 1, 1), mapper.HoleAeltesteDatum(TestDatenbank.Parameter));
        }
    }
}
