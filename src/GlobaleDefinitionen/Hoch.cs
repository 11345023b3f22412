/*
 * Holds one hoch row as plain properties plus the ElementStatus that IAbbildung requires; nothing
 * here validates or derives a value.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle hoch.
    /// </summary>
    public class Hoch : IAbbildung
    {
        public byte hoch_mandant { get; set; }

        public int hoch_key_hoch { get; set; }

        public string hoch_hoch { get; set; }

        public string hoch_bez { get; set; }

        public short hoch_editor { get; set; }

        public DateTime hoch_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
