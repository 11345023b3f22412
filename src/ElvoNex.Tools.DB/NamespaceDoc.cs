namespace ElvoNex.Tools.DB
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.DB.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
