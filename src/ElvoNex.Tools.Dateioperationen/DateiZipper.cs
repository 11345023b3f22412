/*
 * Packs one file into a new zip archive under its bare file name, after deleting any archive
 * already at the target path.
 */
using System.IO;
using System.IO.Compression;

namespace ElvoNex.Tools.Dateioperationen
{
    public class DateiZipper : IDateiZipper
    {
        public void Zippe(string datei, string zipDatei)
        {
            File.Delete(zipDatei);
            using (ZipArchive archiv = ZipFile.Open(zipDatei, ZipArchiveMode.Create))
            {
                archiv.CreateEntryFromFile(datei, Path.GetFileName(datei));
            }
        }
    }
}
