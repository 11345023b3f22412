/*
 * Appends lines through File.AppendAllLines, which creates a missing file and ends each line with
 * a newline.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using ElvoNex.Tools.CsvExport;

namespace ElvoNex.Tools.Dateioperationen
{
    public class DateiSchreiber : IDateiSchreiber
    {
        public void Schreibe(IEnumerable<string> zeilen, string datei, Encoding encoding)
        {
            File.AppendAllLines(datei, zeilen, encoding);
        }
    }
}
