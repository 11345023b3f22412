/*
 * Holds a mandant, the strings sohl_sohle and sohl_bez, and editor data; SohlSuche carries only
 * the two strings under the same names.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle sohl.
    /// </summary>
    public class Sohl : IAbbildung
    {
        public byte sohl_mandant { get; set; }

        public string sohl_sohle { get; set; }

        public string sohl_bez { get; set; }

        public short sohl_editor { get; set; }

        public DateTime sohl_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
