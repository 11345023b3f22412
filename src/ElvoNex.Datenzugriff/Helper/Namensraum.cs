namespace ElvoNex.Datenzugriff.Helper
{
    /// <summary>
    /// Hält den Namensraum der Hilfsklassen des Datenzugriffs.
    /// </summary>
    internal static class Namensraum
    {
    }
}
