namespace ElvoNex.Strukturen
{
    /// <summary>
    /// Namensraum ElvoNex.Strukturen.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
