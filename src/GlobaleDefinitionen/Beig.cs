/*
 * Beig carries data only. A new instance has Status Neu, enum value 0, and beig_editdat is
 * DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle beig.
    /// </summary>
    public class Beig : IAbbildung
    {
        public byte beig_mandant { get; set; }

        public string beig_eigenschaft { get; set; }

        public string beig_bez { get; set; }

        public short beig_editor { get; set; }

        public DateTime beig_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
