namespace ElvoNex.Basis
{
    /// <summary>
    /// Namensraum der Basis von ElvoNex.
    /// </summary>
    internal static class ElvoNexBasis
    {
    }
}
