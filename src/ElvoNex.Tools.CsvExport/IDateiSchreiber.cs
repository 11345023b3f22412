using System.Collections.Generic;
using System.Text;

namespace ElvoNex.Tools.CsvExport
{
    public interface IDateiSchreiber
    {
        /// <summary>
        /// Hängt die Zeilen an die Datei an.
        /// </summary>
        void Schreibe(IEnumerable<string> zeilen, string datei, Encoding encoding);
    }
}
