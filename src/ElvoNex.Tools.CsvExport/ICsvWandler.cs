namespace ElvoNex.Tools.CsvExport
{
    /// <summary>
    /// Wandelt ein Quellobjekt in das Objekt, aus dem eine CSV-Zeile erstellt wird.
    /// </summary>
    public interface ICsvWandler<TQ, TZ>
    {
        TZ Wandle(TQ quelle);
    }
}
