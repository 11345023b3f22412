/*
 * Holds one aein row as settable properties named like its columns, plus Status; the class has no
 * logic.
 */
using System;

namespace GlobaleDefinitionen.Einstellungenverwaltung
{
    /// <summary>
    /// Eine Zeile der Tabelle aein (Einstellungen der Felder einer Ansicht).
    /// </summary>
    public class Aein : IAbbildung
    {
        public byte aein_mandant { get; set; }

        public string aein_kontext { get; set; }

        public string aein_key_aein { get; set; }

        public string aein_attribut { get; set; }

        public string aein_kategorie { get; set; }

        public string aein_spalten { get; set; }

        public int aein_reihenfolge { get; set; }

        public string aein_bereich { get; set; }

        public bool aein_istSichtbar { get; set; }

        public string aein_typ { get; set; }

        public bool aein_istPflichtfeld { get; set; }

        public bool aein_istEditierbar { get; set; }

        /// <summary>
        /// The only nullable value-type property here, so a row can hold null instead of an option
        /// number.
        /// </summary>
        public short? aein_option { get; set; }

        public string aein_attributOpti { get; set; }

        public int aein_key_aeik { get; set; }

        public short aein_editor { get; set; }

        /// <summary>
        /// Named edidat here, while Aaus uses editdat; map each property by its own name.
        /// </summary>
        public DateTime aein_edidat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
