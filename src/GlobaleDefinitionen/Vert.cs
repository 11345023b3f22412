/*
 * Mirrors one row of table vert with key, number, bezeichnung, filial texts, a manual entry flag
 * and edit data, plus a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle vert.
    /// </summary>
    public class Vert : IAbbildung
    {
        public byte vert_mandant { get; set; }

        public int vert_key_vert { get; set; }

        public int vert_vert { get; set; }

        public string vert_bez { get; set; }

        /// <summary>
        /// vert_filialen and vert_filialkeys are single strings, so any list they hold is encoded
        /// in the text and is not split here.
        /// </summary>
        public string vert_filialen { get; set; }

        public string vert_filialkeys { get; set; }

        public short vert_editor { get; set; }

        public DateTime vert_editdat { get; set; }

        public bool vert_manuelle_eingabe { get; set; }

        public ElementStatus Status { get; set; }
    }
}
