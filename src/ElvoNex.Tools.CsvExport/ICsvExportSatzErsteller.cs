namespace ElvoNex.Tools.CsvExport
{
    /// <summary>
    /// Erstellt die CSV-Zeile eines Objekts.
    /// </summary>
    public interface ICsvExportSatzErsteller<T>
    {
        string ErstelleZeileAus(T export);
    }
}
