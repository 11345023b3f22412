/*
 * Mirrors one aeza row that pairs agru and aaus keys with aebe and aeig keys.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aeza.
    /// </summary>
    public class Aeza : IAbbildung
    {
        public byte aeza_key_aaus { get; set; }

        public int aeza_key_agru { get; set; }

        public byte aeza_mandant { get; set; }

        /// <summary>
        /// Typed like Aebe.aebe_key_aebe; aeza_key_aeig below is typed like Aeig.aeig_key_aeig.
        /// </summary>
        public byte aeza_key_aebe { get; set; }

        public int aeza_key_aeig { get; set; }

        public short aeza_editor { get; set; }

        public DateTime aeza_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
