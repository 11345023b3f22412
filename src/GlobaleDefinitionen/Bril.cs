namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bril.
    /// </summary>
    public class Bril : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
