/*
 * Holds one supplier search hit: lief_ fields, four adre_ address strings and a selection flag,
 * all as settable properties.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Lieferantensuche.
    /// </summary>
    public class LiefSuche : IAbbildung
    {
        public byte lief_mandant { get; set; }

        public int lief_key_lief { get; set; }

        public decimal lief_lief { get; set; }

        public string lief_kurz { get; set; }

        public string lief_ilnummer { get; set; }

        public string lief_waer { get; set; }

        public decimal? lief_mbw { get; set; }

        public string adre_name1 { get; set; }

        public string adre_plz { get; set; }

        public string adre_ort { get; set; }

        public string adre_land { get; set; }

        /// <summary>
        /// A bool, so a new hit starts as false and stays so until the code filling it sets true.
        /// </summary>
        public bool IstAuswahlErlaubt { get; set; }

        public ElementStatus Status { get; set; }
    }
}
