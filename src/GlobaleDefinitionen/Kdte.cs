/*
 * Stores one kdte row: key and description under a mandant, plus the last editor and edit date; it
 * holds no logic.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdte.
    /// </summary>
    public class Kdte : IAbbildung
    {
        public byte kdte_mandant { get; set; }

        public int kdte_key_kdte { get; set; }

        public string kdte_bez { get; set; }

        public short kdte_editor { get; set; }

        public DateTime kdte_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
