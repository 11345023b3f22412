/*
 * Holds a byte mandant, an int okat_key_okat, the strings okat_okat and okat_bez, a short editor
 * and a required edit date that reads DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle okat.
    /// </summary>
    public class Okat : IAbbildung
    {
        public byte okat_mandant { get; set; }

        public int okat_key_okat { get; set; }

        public string okat_okat { get; set; }

        public string okat_bez { get; set; }

        public short okat_editor { get; set; }

        public DateTime okat_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
