using System.Linq;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Die T-SQL-Formen der Statements der Bibliothek laufen über den Ausführer auf der Datenbank.
    /// </summary>
    public class StandInTSqlTests
    {
        [Fact]
        public void TSql_Formen_der_Statements_werden_ausgefuehrt()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("INSERT dbo.serv (serv_mandant, serv_key_serv, serv_serv, serv_bez, serv_editor, serv_editdat) VALUES (1, 1, '7', N'Fön', 1, GETDATE())");
            TestDatenbank.Fuehre("INSERT [dbo].[serv] (serv_mandant, serv_key_serv, serv_serv, serv_bez, serv_editor, serv_editdat) VALUES (1, 2, '12', 'a''b', 1, GETDATE())");

            Assert.Equal("a'b", TestDatenbank.Wert("SELECT TOP 1 serv_bez FROM dbo.serv WITH (NOLOCK) WHERE serv_bez LIKE 'A%' ORDER BY serv_key_serv DESC"));
            Assert.Equal(2, TestDatenbank.Wert("SELECT serv_key_serv FROM dbo.serv WHERE serv_key_serv IN (SELECT TOP (1) serv_key_serv FROM dbo.serv ORDER BY serv_key_serv DESC)"));
            Assert.Equal(13, TestDatenbank.Wert("SELECT MAX(CONVERT(INT, serv_serv) + 1) FROM dbo.serv"));
            Assert.Equal("Fön-7", TestDatenbank.Wert("SELECT serv_bez + '-' + serv_serv FROM dbo.serv WHERE serv_key_serv = 1"));
            Assert.Equal(0, TestDatenbank.Wert("SELECT ISNULL(MAX(serv_key_serv), 0) FROM dbo.serv WHERE serv_mandant = 2"));
            Assert.Equal(2, TestDatenbank.Wert("SELECT LEN('ab  ') + PATINDEX('%[A-Za-z]%', '12ab') - 3"));
            Assert.Equal("04.03.2026", TestDatenbank.Wert("SELECT CONVERT(VARCHAR(10), CONVERT(DATETIME, '20260304'), 104)"));

            TestDatenbank.Fuehre("IF EXISTS (SELECT * FROM tempdb.dbo.sysobjects WHERE id = OBJECT_ID('tempdb..##zwischen')) DROP TABLE ##zwischen");
            TestDatenbank.Fuehre("CREATE TABLE ##zwischen (nr int)");
            TestDatenbank.Fuehre("INSERT ##zwischen (nr) SELECT serv_key_serv FROM dbo.serv");
            Assert.Equal(new object[] { 1, 2 }, TestDatenbank.Lies("SELECT nr FROM ##zwischen ORDER BY nr").Select(z => z["nr"]));
        }
    }
}
