/*
 * Mirrors one ampl row linking agru and aaus keys to an int mapl key.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ampl.
    /// </summary>
    public class Ampl : IAbbildung
    {
        public byte ampl_mandant { get; set; }

        public int ampl_key_agru { get; set; }

        public byte ampl_key_aaus { get; set; }

        public int ampl_key_mapl { get; set; }

        public ElementStatus Status { get; set; }
    }
}
