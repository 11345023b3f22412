/*
 * Einl carries data only, with no checks. A new instance has Status Neu, enum value 0, and
 * einl_editdat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle einl.
    /// </summary>
    public class Einl : IAbbildung
    {
        public byte einl_mandant { get; set; }

        public int einl_key_einl { get; set; }

        public string einl_einl { get; set; }

        public string einl_bez { get; set; }

        public short einl_editor { get; set; }

        public DateTime einl_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
