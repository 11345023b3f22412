namespace ElvoNex.Tools.DB
{
    /// <summary>
    /// Hält den Namensraum der Datenbankwerkzeuge.
    /// </summary>
    internal static class Namensraum
    {
    }
}
