/*
 * Holds one lage row as settable properties: a byte lage_mandant (0 to 255), the string
 * lage_lagerplatz, its lage_bez and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle lage.
    /// </summary>
    public class Lage : IAbbildung
    {
        public byte lage_mandant { get; set; }

        public string lage_lagerplatz { get; set; }

        public string lage_bez { get; set; }

        public short lage_editor { get; set; }

        public DateTime lage_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
