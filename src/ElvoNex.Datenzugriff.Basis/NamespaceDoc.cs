namespace ElvoNex.Datenzugriff.Basis
{
    /// <summary>
    /// Namensraum ElvoNex.Datenzugriff.Basis.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
