/*
 * Diku carries one row as settable properties with no checks, so diku_menge may hold any int,
 * including zero or a negative value. diku_key_kdap is the only nullable key. A new instance has
 * Status Neu, enum value 0, and both diku_anlagedatum and diku_editdat are DateTime.MinValue until
 * set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle diku.
    /// </summary>
    public class Diku : IAbbildung
    {
        public byte diku_mandant { get; set; }

        public int diku_key_diku { get; set; }

        public int diku_bestnr { get; set; }

        public int diku_key_agru { get; set; }

        public byte diku_key_aaus { get; set; }

        public byte diku_pos_ref { get; set; }

        public int diku_key_kund { get; set; }

        public short diku_ansart { get; set; }

        public int? diku_key_kdap { get; set; }

        public int diku_menge { get; set; }

        public string diku_bemerkung { get; set; }

        public short diku_lfdnr { get; set; }

        public int diku_key_fili { get; set; }

        public DateTime diku_anlagedatum { get; set; }

        public DateTime diku_editdat { get; set; }

        public short diku_editor { get; set; }

        public ElementStatus Status { get; set; }
    }
}
