/*
 * A flat search hit that combines agru_, aaus_, attr_, lief_, weit_ and grps_ values in one object
 * with no logic. Among the value types, only aaus_war_eing_dat is nullable, so every other number
 * and flag reads 0 or false if never assigned.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Artikelsuche für Retouren an den Lieferanten.
    /// </summary>
    public class RvwArtikelSuche : IAbbildung
    {
        public byte agru_mandant { get; set; }

        public int agru_key_agru { get; set; }

        public string agru_anr { get; set; }

        /// <summary>
        /// agru_matchcode is an int, not a string.
        /// </summary>
        public int agru_matchcode { get; set; }

        public string agru_gg { get; set; }

        public string agru_libez { get; set; }

        /// <summary>
        /// agru_key_lief and lief_key_lief are two independent ints, and nothing here keeps them
        /// equal.
        /// </summary>
        public int agru_key_lief { get; set; }

        public byte aaus_key_aaus { get; set; }

        public string aaus_lianr { get; set; }

        public string aaus_bild_name { get; set; }

        public string aaus_eigenschaft1 { get; set; }

        public DateTime? aaus_war_eing_dat { get; set; }

        public string attr_lief_artnr { get; set; }

        public string attr_farb_bez { get; set; }

        public string attr_matr_bez { get; set; }

        public string lief_retouren_konditionen { get; set; }

        public bool lief_mit_vertrauenslimit { get; set; }

        public int lief_key_lief { get; set; }

        public decimal lief_lief { get; set; }

        public string lief_kurz { get; set; }

        public string weit_weite { get; set; }

        public string weit_bez { get; set; }

        /// <summary>
        /// A byte, so the value runs from 0 to 255.
        /// </summary>
        public byte grps_pos_ref { get; set; }

        public string grps_groesse { get; set; }

        public ElementStatus Status { get; set; }
    }
}
