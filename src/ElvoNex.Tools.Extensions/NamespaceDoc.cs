namespace ElvoNex.Tools.Extensions
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.Extensions.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
