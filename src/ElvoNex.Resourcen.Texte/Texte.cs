namespace ElvoNex.Resourcen.Texte
{
    /// <summary>
    /// Namensraum der Texte.
    /// </summary>
    internal static class Texte
    {
    }
}
