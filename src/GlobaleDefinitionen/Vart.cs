/*
 * Mirrors one row of table vart as settable properties with column names as they stand, plus a
 * Status. vart_key_vart is an int, while vart_vart is its string code.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle vart.
    /// </summary>
    public class Vart : IAbbildung
    {
        public byte vart_mandant { get; set; }

        public int vart_key_vart { get; set; }

        public string vart_vart { get; set; }

        public string vart_bez { get; set; }

        public short vart_editor { get; set; }

        public DateTime vart_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
