/*
 * Mirrors one akvk row keyed by an int key, with a lief key, warengrp, three decimals and a zugabe
 * flag.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle akvk.
    /// </summary>
    public class Akvk : IAbbildung
    {
        public byte akvk_mandant { get; set; }

        public int akvk_key_akvk { get; set; }

        public int akvk_key_lief { get; set; }

        public string akvk_warengrp { get; set; }

        public decimal akvk_bis_ek { get; set; }

        public decimal akvk_kalkulation { get; set; }

        public decimal akvk_multiplikator { get; set; }

        public bool akvk_zugabe { get; set; }

        public short akvk_editor { get; set; }

        public DateTime akvk_editdat { get; set; }

        /// <summary>
        /// Both del columns are nullable, while editor and editdat always hold a value; Agru splits
        /// them the same way.
        /// </summary>
        public DateTime? akvk_deldat { get; set; }

        public short? akvk_deleditor { get; set; }

        public ElementStatus Status { get; set; }
    }
}
