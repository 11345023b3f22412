namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Warenbewegungsliste.
    /// </summary>
    public class WabeListenZeile : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
