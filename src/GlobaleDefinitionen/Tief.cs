/*
 * Mirrors one row of table tief as settable properties with column names as they stand, plus a
 * Status. tief_editdat defaults to DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle tief.
    /// </summary>
    public class Tief : IAbbildung
    {
        public byte tief_mandant { get; set; }

        public int tief_key_tief { get; set; }

        public string tief_tief { get; set; }

        public string tief_bez { get; set; }

        public short tief_editor { get; set; }

        public DateTime tief_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
