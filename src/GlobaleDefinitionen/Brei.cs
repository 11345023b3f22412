/*
 * Brei carries data only, with no checks. A new instance has Status Neu, enum value 0, and
 * brei_editdat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle brei.
    /// </summary>
    public class Brei : IAbbildung
    {
        public byte brei_mandant { get; set; }

        public int brei_key_brei { get; set; }

        public string brei_brei { get; set; }

        public string brei_bez { get; set; }

        public short brei_editor { get; set; }

        public DateTime brei_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
