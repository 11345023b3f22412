/*
 * Mirrors one arlt row: agru and aaus keys with a short differenz, which, being signed, may be
 * negative.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle arlt.
    /// </summary>
    public class Arlt : IAbbildung
    {
        public byte arlt_mandant { get; set; }

        public int arlt_key_agru { get; set; }

        public byte arlt_key_aaus { get; set; }

        public short arlt_differenz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
