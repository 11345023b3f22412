/*
 * Holds one nave row: an int key nave_key_nave and a string nave_nave as two separate identifiers,
 * with nave_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle nave.
    /// </summary>
    public class Nave : IAbbildung
    {
        public byte nave_mandant { get; set; }

        public int nave_key_nave { get; set; }

        public string nave_nave { get; set; }

        public string nave_bez { get; set; }

        public short nave_editor { get; set; }

        public DateTime nave_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
