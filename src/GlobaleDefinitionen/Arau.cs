/*
 * Mirrors one arau row of five byte columns: mandant, position, gebe key, element and spalte.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle arau.
    /// </summary>
    public class Arau : IAbbildung
    {
        public byte arau_mandant { get; set; }

        public byte arau_position { get; set; }

        /// <summary>
        /// Same byte type as Agru.agru_key_gebe, but not nullable.
        /// </summary>
        public byte arau_key_gebe { get; set; }

        public byte arau_element { get; set; }

        public byte arau_spalte { get; set; }

        public ElementStatus Status { get; set; }
    }
}
