/*
 * Joins one aean row with agru columns and lief_kurz; each agru_ property shares its name and type
 * with Agru.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aeananzeige.
    /// </summary>
    public class AeanAnzeige : IAbbildung
    {
        public byte aean_mandant { get; set; }

        public int aean_key_agru { get; set; }

        public byte aean_key_aaus { get; set; }

        public byte aean_pos_ref { get; set; }

        public short aean_counter { get; set; }

        public string aean_ean13 { get; set; }

        public DateTime aean_editdat { get; set; }

        /// <summary>
        /// Nullable here, while agru_key_lief is a plain int, so this key can be unset while that
        /// one still holds a value.
        /// </summary>
        public int? aean_key_lief { get; set; }

        public string aean_originalgroesse { get; set; }

        /// <summary>
        /// Nullable, unlike aean_editdat, which always holds a value.
        /// </summary>
        public DateTime? aean_editdat_edi_ean { get; set; }

        public bool agru_edi_artikel { get; set; }

        public bool agru_manueller_artikel { get; set; }

        public string agru_anr { get; set; }

        public int agru_key_lief { get; set; }

        public string lief_kurz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
