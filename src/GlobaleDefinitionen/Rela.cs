/*
 * Carries a mandant, rela_rela, rela_bez and editor data; RelaSuche exposes only the two strings.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rela.
    /// </summary>
    public class Rela : IAbbildung
    {
        public byte rela_mandant { get; set; }

        public string rela_rela { get; set; }

        public short rela_editor { get; set; }

        public string rela_bez { get; set; }

        public DateTime rela_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
