/*
 * Holds a byte mandant, a short refn_typ, the string refn_schluessel and the int refn_lfd_nummer,
 * with no editor or edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle refn.
    /// </summary>
    public class Refn : IAbbildung
    {
        public byte refn_mandant { get; set; }

        public short refn_typ { get; set; }

        public string refn_schluessel { get; set; }

        public int refn_lfd_nummer { get; set; }

        public ElementStatus Status { get; set; }
    }
}
