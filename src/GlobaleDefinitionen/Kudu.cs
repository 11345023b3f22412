/*
 * Stores one kudu row that pairs kudu_alter_key_kund with kudu_neuer_key_kund under a mandant,
 * plus the editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kudu.
    /// </summary>
    public class Kudu : IAbbildung
    {
        public byte kudu_mandant { get; set; }

        public int kudu_alter_key_kund { get; set; }

        public int kudu_neuer_key_kund { get; set; }

        public short kudu_editor { get; set; }

        public DateTime kudu_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
