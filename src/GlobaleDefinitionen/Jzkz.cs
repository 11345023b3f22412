/*
 * Stores one jzkz row with mandant, code byte, description and editor stamps. The class only holds
 * values for IAbbildung mappers.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle jzkz.
    /// </summary>
    public class Jzkz : IAbbildung
    {
        public byte jzkz_mandant { get; set; }

        public byte jzkz_jzkz { get; set; }

        public string jzkz_bez { get; set; }

        public short jzkz_editor { get; set; }

        public DateTime jzkz_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
