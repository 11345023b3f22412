/*
 * Mirrors one adre row. Besides its own adre_ columns it carries three columns with other
 * prefixes: land_bez, anre_kurz and anar_bez. Two of these, anre_kurz and anar_bez, repeat the
 * name and type of columns in Anre and Anar. The string columns may be null, and the value-type
 * columns default to zero.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle adre.
    /// </summary>
    public class Adre : IAbbildung
    {
        public string land_bez { get; set; }

        public string anre_kurz { get; set; }

        public string anar_bez { get; set; }

        public byte adre_typ { get; set; }

        public int adre_key_adre { get; set; }

        /// <summary>
        /// A short, the same type as Anar.anar_ansart.
        /// </summary>
        public short adre_ansart { get; set; }

        public byte adre_mandant { get; set; }

        public string adre_land { get; set; }

        public string adre_memo { get; set; }

        public string adre_anrede { get; set; }

        public string adre_name1 { get; set; }

        public string adre_name2 { get; set; }

        public string adre_strasse { get; set; }

        public string adre_pofa { get; set; }

        public string adre_plz { get; set; }

        public string adre_plzpofa { get; set; }

        public string adre_ort { get; set; }

        public string adre_telefon { get; set; }

        public string adre_telefax { get; set; }

        public string adre_internet { get; set; }

        public string adre_email { get; set; }

        public short adre_editor { get; set; }

        /// <summary>
        /// Non-nullable, so a new object holds DateTime.MinValue until this is set.
        /// </summary>
        public DateTime adre_editdat { get; set; }

        /// <summary>
        /// A decimal, matching Anre.anre_anre rather than an integer type.
        /// </summary>
        public decimal adre_anre { get; set; }

        public string adre_titel { get; set; }

        public string adre_infix { get; set; }

        public string adre_pofa_ort { get; set; }

        public string adre_hausnummer { get; set; }

        public string adre_mobiltel { get; set; }

        public string adre_initials { get; set; }

        public string adre_firma { get; set; }

        /// <summary>
        /// A byte, the same type as Anar.anar_kategorie.
        /// </summary>
        public byte adre_kategorie { get; set; }

        public string adre_firma2 { get; set; }

        public string adre_socialmedia1 { get; set; }

        public string adre_socialmedia2 { get; set; }

        public string adre_socialmedia3 { get; set; }

        public string adre_gln { get; set; }

        public ElementStatus Status { get; set; }
    }
}
