namespace GlobaleDefinitionen.Vedes
{
    /// <summary>
    /// Hält den Namensraum der VEDES-Definitionen.
    /// </summary>
    internal static class Namensraum
    {
    }
}
