namespace ElvoNex.Resourcen.Texte
{
    /// <summary>
    /// Namensraum ElvoNex.Resourcen.Texte.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
