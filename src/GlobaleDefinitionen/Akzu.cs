/*
 * Mirrors one akzu row with two optional decimals, an etikett string and the editor pair.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle akzu.
    /// </summary>
    public class Akzu : IAbbildung
    {
        public byte akzu_mandant { get; set; }

        public int akzu_key_akzu { get; set; }

        /// <summary>
        /// Nullable, so an unset ab_vksoll or zugabewert stays null rather than zero.
        /// </summary>
        public decimal? akzu_ab_vksoll { get; set; }

        public decimal? akzu_zugabewert { get; set; }

        public string akzu_etikett { get; set; }

        public short akzu_editor { get; set; }

        public DateTime akzu_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
