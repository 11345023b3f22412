namespace ElvoNex.Tools.Abfragen.Interfaces
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.Abfragen.Interfaces.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
