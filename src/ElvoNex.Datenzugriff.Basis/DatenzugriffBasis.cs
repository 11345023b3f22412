namespace ElvoNex.Datenzugriff.Basis
{
    /// <summary>
    /// Namensraum der Basis des Datenzugriffs.
    /// </summary>
    internal static class DatenzugriffBasis
    {
    }
}
