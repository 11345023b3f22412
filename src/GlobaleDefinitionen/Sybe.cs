/*
 * Mirrors one row of table sybe as settable properties with column names as they stand, plus a
 * Status. The string sybe_key_berechtigung sits beside the int sybe_key_bero.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle sybe.
    /// </summary>
    public class Sybe : IAbbildung
    {
        public string sybe_key_berechtigung { get; set; }

        public int sybe_key_bero { get; set; }

        public byte sybe_mandant { get; set; }

        public byte sybe_art { get; set; }

        public short sybe_editor { get; set; }

        public DateTime sybe_edidat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
