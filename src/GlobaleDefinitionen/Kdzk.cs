/*
 * Stores one kdzk row: its own key, an int type and a kdzk_key_kund link under a mandant, plus the
 * editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdzk.
    /// </summary>
    public class Kdzk : IAbbildung
    {
        public byte kdzk_mandant { get; set; }

        public int kdzk_key_kdzk { get; set; }

        public int kdzk_typ { get; set; }

        public int kdzk_key_kund { get; set; }

        public short kdzk_editor { get; set; }

        public DateTime kdzk_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
