/*
 * Mirrors one row of table trbe, which links a source and a target filial key with trbe_key_agru,
 * trbe_key_aaus and trbe_pos_ref, a quantity, a booking date and a reference. Those three keys
 * have the same types as KeyAgru, KeyAaus and PosRef in TsfArtikel.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle trbe.
    /// </summary>
    public class Trbe : IAbbildung
    {
        public int trbe_t_bkor_nummer { get; set; }

        public int trbe_key_fili_an { get; set; }

        public int trbe_key_fili_von { get; set; }

        public byte trbe_pos_ref { get; set; }

        public byte trbe_key_aaus { get; set; }

        public byte trbe_mandant { get; set; }

        public int trbe_key_agru { get; set; }

        /// <summary>
        /// Only this bkor number is nullable; trbe_t_bkor_nummer always holds a value.
        /// </summary>
        public int? trbe_b_bkor_nummer { get; set; }

        public decimal trbe_menge { get; set; }

        public DateTime trbe_buchdatum { get; set; }

        public string trbe_referenz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
