namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle stand: der gespeicherte Standardwert eines Steuerelements.
    /// </summary>
    public class Standardwert : IAbbildung
    {
        public string stand_bez { get; set; }

        public string stand_control { get; set; }

        public short stand_editor { get; set; }

        public byte stand_mandant { get; set; }

        public string stand_wert { get; set; }

        public ElementStatus Status { get; set; }
    }
}
