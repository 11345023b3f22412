/*
 * Holds one napl row: an int key napl_key_napl and a string napl_napl as two separate identifiers,
 * with napl_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle napl.
    /// </summary>
    public class Napl : IAbbildung
    {
        public byte napl_mandant { get; set; }

        public int napl_key_napl { get; set; }

        public string napl_napl { get; set; }

        public string napl_bez { get; set; }

        public short napl_editor { get; set; }

        public DateTime napl_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
