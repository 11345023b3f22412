namespace ElvoNex.Backend
{
    /// <summary>
    /// Namensraum ElvoNex.Backend.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
