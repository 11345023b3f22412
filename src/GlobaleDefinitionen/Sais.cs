/*
 * sais_key_saison is a short while sais_saison and sais_jzkz are bytes. sais_von and sais_bis are
 * required dates; sais_aktiv and sais_praedat are nullable.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle sais.
    /// </summary>
    public class Sais : IAbbildung
    {
        public byte sais_mandant { get; set; }

        public short sais_key_saison { get; set; }

        public byte sais_saison { get; set; }

        public string sais_bez { get; set; }

        public byte sais_jzkz { get; set; }

        public DateTime sais_von { get; set; }

        public DateTime sais_bis { get; set; }

        public bool? sais_aktiv { get; set; }

        public string sais_praemie { get; set; }

        public DateTime? sais_praedat { get; set; }

        public short sais_editor { get; set; }

        public DateTime sais_editdat { get; set; }

        /// <summary>
        /// jzkz_bez lies outside the sais_ columns, and nothing in this class ties it to sais_jzkz.
        /// </summary>
        public string jzkz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
