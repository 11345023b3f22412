/*
 * Holds one napr row: an int key napr_key_napr and a string napr_napr as two separate identifiers,
 * with napr_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle napr.
    /// </summary>
    public class Napr : IAbbildung
    {
        public byte napr_mandant { get; set; }

        public int napr_key_napr { get; set; }

        public string napr_napr { get; set; }

        public string napr_bez { get; set; }

        public short napr_editor { get; set; }

        public DateTime napr_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
