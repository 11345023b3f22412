/*
 * The script text is held in a string, scri_frequenz is a byte, and scri_wochentag is a nullable
 * byte, so null stays distinct from 0. scri_letzteausfuehrung and scri_edem_edem are nullable,
 * while both bool flags default to false.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle scri.
    /// </summary>
    public class Scri : IAbbildung
    {
        public int scri_nummer { get; set; }

        public string scri_name { get; set; }

        public string scri_script { get; set; }

        public byte scri_mandant { get; set; }

        public bool scri_autoscript { get; set; }

        public byte scri_frequenz { get; set; }

        public byte? scri_wochentag { get; set; }

        public DateTime? scri_letzteausfuehrung { get; set; }

        public decimal? scri_edem_edem { get; set; }

        public bool scri_ergebnis_mit_kopf { get; set; }

        public bool scri_csvdateiname_mit_datum { get; set; }

        public ElementStatus Status { get; set; }
    }
}
