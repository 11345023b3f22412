/*
 * Holds one lkor row as settable properties, plus BestehendePunkte, which carries no lkor_ prefix.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle lkor.
    /// </summary>
    public class Lkor : IAbbildung
    {
        public int lkor_nummer { get; set; }

        public byte lkor_mandant { get; set; }

        public string lkor_referenz { get; set; }

        public decimal lkor_menge { get; set; }

        /// <summary>
        /// lkor_punkte is an int while lkor_punkte_unger is a decimal, so only the latter can hold
        /// a fraction such as 2.5.
        /// </summary>
        public int lkor_punkte { get; set; }

        public decimal lkor_punkte_unger { get; set; }

        public byte lkor_buchart { get; set; }

        public DateTime lkor_budat { get; set; }

        /// <summary>
        /// lkor_check_nummer and lkor_lexp are the only nullable numeric fields in this class.
        /// </summary>
        public int? lkor_check_nummer { get; set; }

        public int? lkor_lexp { get; set; }

        public decimal lkor_vk_wert { get; set; }

        public decimal lkor_ausz_unger { get; set; }

        public decimal lkor_ausz { get; set; }

        public int lkor_key_kund { get; set; }

        public int lkor_key_fili { get; set; }

        public short lkor_editor { get; set; }

        public DateTime lkor_editdat { get; set; }

        public int BestehendePunkte { get; set; }

        public ElementStatus Status { get; set; }
    }
}
