namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle opti: der Wert einer Option des Mandanten.
    /// </summary>
    public class Opti : IAbbildung
    {
        public byte opti_mandant { get; set; }

        public int opti_option { get; set; }

        public string opti_wert { get; set; }

        public ElementStatus Status { get; set; }
    }
}
