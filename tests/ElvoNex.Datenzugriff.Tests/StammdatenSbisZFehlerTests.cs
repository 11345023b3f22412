/*
 * Drops a table before a mapper call to check that database errors stay inside the mapper. The
 * shop-filiale delete returns its error and also records it on the mapper. The task update writes
 * its error to System.Diagnostics.Trace, which the test captures through a temporary listener.
 */
using System.Diagnostics;
using System.IO;
using GlobaleDefinitionen;
using Xunit;

namespace ElvoNex.Datenzugriff.Tests
{
    /// <summary>
    /// Fehlerwege der Stammdaten-Mapper S–Z: Datenbankfehler werden gemeldet oder protokolliert.
    /// </summary>
    public class StammdatenSbisZFehlerTests
    {
        [Fact]
        public void Datenbankfehler_beim_Loeschen_der_Shopfilialen_werden_zurueckgegeben()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("DROP TABLE dbo.shfv");
            var mapper = new ShfvMapper();

            FehlerObjekt fehler = mapper.LoescheShopfilialenFuer(TestDatenbank.Parameter, 1);

            Assert.True(fehler.HatFehler());
            // The returned error names the dropped table, while the mapper's own list holds the
            // generic message.
            Assert.Contains("shfv", fehler.ToString());
            Assert.Contains("Unbekannter Fehler", mapper.AktuelleFehlermeldungen.ToString());
        }

        [Fact]
        public void Fehler_beim_Setzen_der_letzten_Ausfuehrung_eines_Tasks_wird_protokolliert()
        {
            TestDatenbank.Neue();
            TestDatenbank.Fuehre("DROP TABLE dbo.task");
            // The listener writes into this StringWriter so the trace output can be searched
            // afterwards.
            var protokoll = new StringWriter();
            var horcher = new TextWriterTraceListener(protokoll);
            Trace.Listeners.Add(horcher);
            try
            {
                new TaskMapper().SetzeLetzteausfuehrung(TestDatenbank.Parameter, 1);
                // Flushed so that buffered trace text reaches the StringWriter before it is read.
                horcher.Flush();
            }
            finally
            {
                // Trace.Listeners is process-wide, so the listener is removed even if the call
                // throws.
                Trace.Listeners.Remove(horcher);
            }

            // The captured text must carry the [IPOS] prefix and name the table.
            Assert.Contains("[IPOS] test:", protokoll.ToString());
            Assert.Contains("task", protokoll.ToString());
        }
    }
}
