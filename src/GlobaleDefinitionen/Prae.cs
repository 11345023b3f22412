/*
 * prae_ab is a required DateTime while prae_bis is nullable, so an entry can have a start date
 * without an end date. prae_praeber, prae_mg_um and prae_redu are bytes, limited to 0 to 255.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle prae.
    /// </summary>
    public class Prae : IAbbildung
    {
        public byte prae_mandant { get; set; }

        public string prae_praemie { get; set; }

        public string prae_bez { get; set; }

        public DateTime prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        public byte prae_praeber { get; set; }

        public byte prae_mg_um { get; set; }

        public byte prae_redu { get; set; }

        public short prae_editor { get; set; }

        public DateTime prae_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
