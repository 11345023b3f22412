namespace GlobaleDefinitionen.Backend
{
    /// <summary>
    /// Namensraum GlobaleDefinitionen.Backend.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
