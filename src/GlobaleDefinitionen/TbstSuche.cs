/*
 * Holds one hit of the tbst search with its key, schluessel, kuerzel, bezeichnung, kategorie and a
 * flag.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (TbstSuchAdapter).
    /// </summary>
    public class TbstSuche : IAbbildung
    {
        public int tbst_key_tbst { get; set; }

        public string tbst_schluessel { get; set; }

        public string tbst_kuerzel { get; set; }

        public string tbst_bezeichnung { get; set; }

        /// <summary>
        /// This is a plain string, so comparisons with TextbausteinArt members go by their names as
        /// text.
        /// </summary>
        public string tbst_kategorie { get; set; }

        public bool tbst_kennzeichen { get; set; }

        public ElementStatus Status { get; set; }
    }
}
