namespace ElvoNex.Backend.Basis
{
    /// <summary>
    /// Namensraum der Basisdienste des Backends.
    /// </summary>
    internal static class BackendBasis
    {
    }
}
