/*
 * Creates a directory together with any missing parent directories, and deletes a directory
 * recursively with all its contents.
 */
using System.IO;

namespace ElvoNex.Tools.Dateioperationen
{
    public class VerzeichnisBasisOperationen : IVerzeichnisBasisOperationen
    {
        public void ErstelleVerzeichnis(string pfad)
        {
            Directory.CreateDirectory(pfad);
        }

        public void LoescheVerzeichnis(string pfad)
        {
            Directory.Delete(pfad, true);
        }
    }
}
