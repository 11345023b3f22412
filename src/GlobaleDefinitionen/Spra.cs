/*
 * Holds a mandant byte, the strings spra_spr and spra_bez, and editor data. Pers also carries a
 * spra_bez, but nothing here links the two.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle spra.
    /// </summary>
    public class Spra : IAbbildung
    {
        public byte spra_mandant { get; set; }

        public string spra_spr { get; set; }

        public string spra_bez { get; set; }

        public short spra_editor { get; set; }

        public DateTime spra_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
