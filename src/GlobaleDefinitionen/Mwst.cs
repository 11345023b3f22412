/*
 * Holds one mwst row as settable properties, plus mwkz_mwst_typ, which carries the mwkz_ prefix
 * and matches Mwkz.mwkz_mwst_typ by name and type.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mwst.
    /// </summary>
    public class Mwst : IAbbildung
    {
        public short mwkz_mwst_typ { get; set; }

        public byte mwst_mandant { get; set; }

        public short mwst_key_mwkz { get; set; }

        public DateTime mwst_ab { get; set; }

        public string mwst_land { get; set; }

        /// <summary>
        /// A plain decimal; nothing in this class limits its range.
        /// </summary>
        public decimal mwst_proz { get; set; }

        public short mwst_editor { get; set; }

        public DateTime mwst_editdat { get; set; }

        public string mwst_datev_fibukonto { get; set; }

        public ElementStatus Status { get; set; }
    }
}
