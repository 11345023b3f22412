/*
 * Mirrors one aebe row: a byte key, a byte mandant, two strings and Status.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aebe.
    /// </summary>
    public class Aebe : IAbbildung
    {
        /// <summary>
        /// Same byte type as Aeig.aeig_key_aebe and Aeza.aeza_key_aebe.
        /// </summary>
        public byte aebe_key_aebe { get; set; }

        public byte aebe_mandant { get; set; }

        public string aebe_aebe { get; set; }

        public string aebe_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
