/*
 * Holds one naen row: an int key naen_key_naen and a string naen_naen as two separate identifiers,
 * with naen_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle naen.
    /// </summary>
    public class Naen : IAbbildung
    {
        public byte naen_mandant { get; set; }

        public int naen_key_naen { get; set; }

        public string naen_naen { get; set; }

        public string naen_bez { get; set; }

        public short naen_editor { get; set; }

        public DateTime naen_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
