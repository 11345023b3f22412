/*
 * Bute carries data only. A new instance has Status Neu, enum value 0, and bute_editdat is
 * DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bute.
    /// </summary>
    public class Bute : IAbbildung
    {
        public byte bute_mandant { get; set; }

        public string bute_bute { get; set; }

        public string bute_bez { get; set; }

        public short bute_editor { get; set; }

        public DateTime bute_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
