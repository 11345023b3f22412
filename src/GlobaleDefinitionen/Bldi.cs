namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bldi.
    /// </summary>
    public class Bldi : IAbbildung
    {
        public byte bldi_mandant { get; set; }

        public int bldi_key_diku { get; set; }

        public int bldi_key_blgk { get; set; }

        public ElementStatus Status { get; set; }
    }
}
