/*
 * Holds one search hit built from agru, aaus, attr, lief, sais and grps columns. Each agru_ and
 * attr_ property has the same type as its namesake in Agru or Attr.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Artikelsuche (Artikel mit Ausführung, Lieferant und Attributen; bei der Barcodesuche mit Größe).
    /// </summary>
    public class ArtikelSuche : IAbbildung
    {
        public byte agru_mandant { get; set; }

        public int agru_key_agru { get; set; }

        public byte aaus_key_aaus { get; set; }

        public string agru_anr { get; set; }

        public string attr_lief_artnr { get; set; }

        public string attr_vedes_lieferantenanr { get; set; }

        public int agru_matchcode { get; set; }

        public string agru_gg { get; set; }

        public string agru_libez { get; set; }

        public string aaus_lianr { get; set; }

        public int agru_key_lief { get; set; }

        public string aaus_bild_name { get; set; }

        /// <summary>
        /// lief_lief is a decimal, while agru_key_lief above is an int.
        /// </summary>
        public decimal lief_lief { get; set; }

        public string lief_kurz { get; set; }

        public string aaus_eigenschaft1 { get; set; }

        public string attr_farb_bez { get; set; }

        public string attr_matr_bez { get; set; }

        /// <summary>
        /// sais_saison is a byte, whereas Agru.agru_key_saison is a short.
        /// </summary>
        public byte sais_saison { get; set; }

        public string aaus_ordernr { get; set; }

        public string aaus_weite { get; set; }

        public string agru_memo { get; set; }

        /// <summary>
        /// grps_pos_ref is a plain byte and reads 0 when not set; the three grps_ strings stay
        /// null.
        /// </summary>
        public byte grps_pos_ref { get; set; }

        public string grps_groesse { get; set; }

        public string grps_druck { get; set; }

        public string grps_originalgroesse { get; set; }

        public ElementStatus Status { get; set; }
    }
}
