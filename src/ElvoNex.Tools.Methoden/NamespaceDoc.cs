namespace ElvoNex.Tools.Methoden
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.Methoden.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
