namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Kennzeichnet den Ergebnisfilter der Online-Retourenquote der Kennzahlenauswertung.
    /// </summary>
    public interface IErgebnisfilterKerOrq
    {
    }
}
