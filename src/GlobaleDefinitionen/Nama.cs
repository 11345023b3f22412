/*
 * Holds one nama row: an int key nama_key_nama and a string nama_nama as two separate identifiers,
 * with nama_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle nama.
    /// </summary>
    public class Nama : IAbbildung
    {
        public byte nama_mandant { get; set; }

        public int nama_key_nama { get; set; }

        public string nama_nama { get; set; }

        public string nama_bez { get; set; }

        public short nama_editor { get; set; }

        public DateTime nama_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
