/*
 * Carries one row as settable properties with no validation or logic of its own. A fresh instance
 * holds null strings, zero numbers and false flags until it is filled, so a zero amount cannot be
 * told apart from a value that was never set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle noseigenschaft.
    /// </summary>
    public class NosEigenschaft : IAbbildung
    {
        public string aaus_bild_name { get; set; }

        public string lief_kurz_nos { get; set; }

        public int agru_key_agru { get; set; }

        /// <summary>
        /// A byte, so this value only takes 0 to 255.
        /// </summary>
        public byte aaus_key_aaus { get; set; }

        public string agru_anr { get; set; }

        public string herst_kurz { get; set; }

        public string aaus_lianr { get; set; }

        public string agru_libez { get; set; }

        public string weit_bez { get; set; }

        public string farb_bez { get; set; }

        public string sais_bez { get; set; }

        /// <summary>
        /// attr_nos_faehig and aaus_NOS_Aktiv are two separate non-nullable flags, and both default
        /// to false.
        /// </summary>
        public bool attr_nos_faehig { get; set; }

        public bool aaus_NOS_Aktiv { get; set; }

        public string noei_eigenschaft { get; set; }

        public string noei_bez { get; set; }

        public decimal arek_netto { get; set; }

        public decimal arvk_vk_akt { get; set; }

        public decimal bestand { get; set; }

        public decimal umsatz { get; set; }

        public decimal dispo { get; set; }

        public decimal max_nos_menge { get; set; }

        public ElementStatus Status { get; set; }
    }
}
