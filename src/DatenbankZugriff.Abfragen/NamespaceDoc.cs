namespace DatenbankZugriff.Abfragen
{
    /// <summary>
    /// Namensraum DatenbankZugriff.Abfragen.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
