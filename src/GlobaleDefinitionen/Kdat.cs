/*
 * Stores one kdat row: a key, a group string and a description under a mandant, with the last
 * editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdat.
    /// </summary>
    public class Kdat : IAbbildung
    {
        public byte kdat_mandant { get; set; }

        public int kdat_key_kdat { get; set; }

        public string kdat_gruppe { get; set; }

        public string kdat_bez { get; set; }

        public short kdat_editor { get; set; }

        public DateTime kdat_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
