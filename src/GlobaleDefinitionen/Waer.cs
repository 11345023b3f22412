/*
 * Mirrors one row of table waer with code, bezeichnung, unit, rounding and related settings, an EU
 * flag and edit data, plus a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle waer.
    /// </summary>
    public class Waer : IAbbildung
    {
        public byte waer_mandant { get; set; }

        public string waer_waer { get; set; }

        public string waer_bez { get; set; }

        public decimal waer_einheit { get; set; }

        /// <summary>
        /// The columns from waer_dezi through waer_eu_waer are all nullable, while waer_einheit is
        /// not, so readers must check these for null.
        /// </summary>
        public decimal? waer_dezi { get; set; }

        public byte? waer_rund { get; set; }

        public decimal? waer_abzug { get; set; }

        public short? waer_nummer { get; set; }

        public bool? waer_eu_waer { get; set; }

        public short waer_editor { get; set; }

        public DateTime waer_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
