/*
 * Mirrors one aetg row addressed by agru key, aaus key and pos_ref, the same three columns and
 * types that AeanAnzeige uses, plus three groesse strings.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aetg.
    /// </summary>
    public class Aetg : IAbbildung
    {
        public byte aetg_mandant { get; set; }

        public int aetg_key_agru { get; set; }

        public byte aetg_key_aaus { get; set; }

        public byte aetg_pos_ref { get; set; }

        /// <summary>
        /// Each of the three groesse columns is an independent string and may be null.
        /// </summary>
        public string aetg_groesse_us { get; set; }

        public string aetg_groesse_uk { get; set; }

        public string aetg_groesse_eu { get; set; }

        public short aetg_editor { get; set; }

        public DateTime aetg_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
