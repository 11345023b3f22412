namespace ElvoNex
{
    /// <summary>
    /// Die Stufe eines Protokolleintrags; Namen gleicher Bedeutung teilen sich einen Wert.
    /// </summary>
    public enum LogLevel
    {
        Fehler,
        Error = Fehler
    }
}
