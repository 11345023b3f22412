namespace ElvoNex.Tools.Interfaces
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.Interfaces.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
