namespace GlobaleDefinitionen.Abbildungen
{
    /// <summary>
    /// Namensraum GlobaleDefinitionen.Abbildungen.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
