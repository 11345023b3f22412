namespace ElvoNex.Datenzugriff.Implementationen
{
    public interface IDateiZipper
    {
        /// <summary>
        /// Packt die Datei unter ihrem Namen ohne Verzeichnis in das Zip-Archiv.
        /// </summary>
        void Zippe(string datei, string zipDatei);
    }
}
