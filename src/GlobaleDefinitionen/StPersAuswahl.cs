/*
 * Holds one person together with the address columns for a selection list. Column names keep their
 * pers_ and adre_ prefixes as they stand, next to a separately set display name and a Status.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Person mit ihrer Adresse zur Auswahl.
    /// </summary>
    public class StPersAuswahl : IAbbildung
    {
        public byte pers_mandant { get; set; }

        public int pers_key_pers { get; set; }

        public decimal pers_pers { get; set; }

        public string pers_kurz { get; set; }

        public string adre_name1 { get; set; }

        public string adre_name2 { get; set; }

        public string adre_land { get; set; }

        public string adre_plz { get; set; }

        public string adre_ort { get; set; }

        public string adre_strasse { get; set; }

        public string adre_hausnummer { get; set; }

        public string adre_email { get; set; }

        /// <summary>
        /// Nothing here derives AnzeigeName from the name fields, so whoever fills the object has
        /// to set it.
        /// </summary>
        public string AnzeigeName { get; set; }

        public ElementStatus Status { get; set; }
    }
}
