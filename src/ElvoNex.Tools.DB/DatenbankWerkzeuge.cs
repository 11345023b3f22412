namespace ElvoNex.Tools.DB
{
    /// <summary>
    /// Namensraum der Datenbankwerkzeuge.
    /// </summary>
    internal static class DatenbankWerkzeuge
    {
    }
}
