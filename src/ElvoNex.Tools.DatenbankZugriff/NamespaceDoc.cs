namespace ElvoNex.Tools.DatenbankZugriff
{
    /// <summary>
    /// Namensraum ElvoNex.Tools.DatenbankZugriff.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
