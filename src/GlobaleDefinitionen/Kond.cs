/*
 * Stores one kond row: key, code, description and a decimal kond_rabatt under a mandant, with
 * editor and edit date. The class applies no rabatt itself.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kond.
    /// </summary>
    public class Kond : IAbbildung
    {
        public byte kond_mandant { get; set; }

        public int kond_key_kond { get; set; }

        public string kond_kond { get; set; }

        public string kond_bez { get; set; }

        public decimal kond_rabatt { get; set; }

        public short kond_editor { get; set; }

        public DateTime kond_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
