namespace GlobaleDefinitionen.Backend
{
    /// <summary>
    /// Namensraum der Definitionen des Backends.
    /// </summary>
    internal static class BackendDefinitionen
    {
    }
}
