/*
 * Mirrors one aeig row with an int key, a byte aebe key and three strings.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aeig.
    /// </summary>
    public class Aeig : IAbbildung
    {
        public int aeig_key_aeig { get; set; }

        public byte aeig_mandant { get; set; }

        /// <summary>
        /// Matches the byte type of Aebe.aebe_key_aebe.
        /// </summary>
        public byte aeig_key_aebe { get; set; }

        public string aeig_aeig { get; set; }

        public string aeig_bez { get; set; }

        public string aeig_text { get; set; }

        public ElementStatus Status { get; set; }
    }
}
