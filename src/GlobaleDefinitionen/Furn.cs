/*
 * Maps one row of the furn table, where furn_furnitur is a byte, so values run from 0 to 255.
 * furn_key_mwkz and furn_praedat are nullable, so null means no value is set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle furn.
    /// </summary>
    public class Furn : IAbbildung
    {
        public byte furn_mandant { get; set; }

        public byte furn_furnitur { get; set; }

        public string furn_bez { get; set; }

        public short? furn_key_mwkz { get; set; }

        public string furn_praemie { get; set; }

        public DateTime? furn_praedat { get; set; }

        public short furn_editor { get; set; }

        public DateTime furn_editdat { get; set; }

        public bool furn_service { get; set; }

        public ElementStatus Status { get; set; }
    }
}
