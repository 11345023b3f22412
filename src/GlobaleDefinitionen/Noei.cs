/*
 * Holds one noei row: the string noei_eigenschaft with its noei_bez, the byte mandant and edit
 * data, as settable properties.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle noei.
    /// </summary>
    public class Noei : IAbbildung
    {
        public byte noei_mandant { get; set; }

        public string noei_eigenschaft { get; set; }

        public string noei_bez { get; set; }

        public short noei_editor { get; set; }

        public DateTime noei_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
