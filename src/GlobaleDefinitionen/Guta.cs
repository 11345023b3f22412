/*
 * Maps one row of the guta table, which holds an int guta_key_guta, mandant, the strings
 * guta_nummer and guta_bez, editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle guta.
    /// </summary>
    public class Guta : IAbbildung
    {
        public int guta_key_guta { get; set; }

        public byte guta_mandant { get; set; }

        public string guta_nummer { get; set; }

        public string guta_bez { get; set; }

        public short guta_editor { get; set; }

        public DateTime guta_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
