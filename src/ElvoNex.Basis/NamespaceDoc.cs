namespace ElvoNex.Basis
{
    /// <summary>
    /// Namensraum ElvoNex.Basis.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
