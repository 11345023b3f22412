/*
 * Bugr carries data only. A new instance has Status Neu, enum value 0, and bugr_editdat is
 * DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bugr.
    /// </summary>
    public class Bugr : IAbbildung
    {
        public string bugr_grund { get; set; }

        public byte bugr_mandant { get; set; }

        public string bugr_bez { get; set; }

        public short bugr_editor { get; set; }

        public DateTime bugr_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
