/*
 * Holds one land row as settable properties; every member but SprachBezeichnung and Status carries
 * the land_ prefix.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle land.
    /// </summary>
    public class Land : IAbbildung
    {
        public byte land_mandant { get; set; }

        public string land_land { get; set; }

        public string land_bez { get; set; }

        public string land_spr { get; set; }

        public decimal land_landnr { get; set; }

        public byte land_typ { get; set; }

        public short land_editor { get; set; }

        public DateTime land_editdat { get; set; }

        public string land_waer { get; set; }

        public string land_ust_kennz { get; set; }

        /// <summary>
        /// Nullable, unlike the other numeric fields of this class, so a missing value stays null
        /// rather than reading as 0.
        /// </summary>
        public short? land_ust_laenge { get; set; }

        public string land_kfz { get; set; }

        public string land_ust_kurz { get; set; }

        public string land_ust_bez { get; set; }

        public string land_ust_format { get; set; }

        public string land_iso { get; set; }

        /// <summary>
        /// Text held next to land_spr, with no link between the two enforced in this class; each is
        /// set on its own.
        /// </summary>
        public string SprachBezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}
