namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle robe.
    /// </summary>
    public class Robe : IAbbildung
    {
        public int robe_key_bero { get; set; }

        public byte robe_mandant { get; set; }

        public short robe_userid { get; set; }

        public ElementStatus Status { get; set; }
    }
}
