/*
 * reva_revk is a decimal and reva_key_mwkz a short. RevaSuche carries the same four values without
 * the mandant and editor fields.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle reva.
    /// </summary>
    public class Reva : IAbbildung
    {
        public byte reva_mandant { get; set; }

        public string reva_reva { get; set; }

        public string reva_bez { get; set; }

        public decimal reva_revk { get; set; }

        public short reva_key_mwkz { get; set; }

        public short reva_editor { get; set; }

        public DateTime reva_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
