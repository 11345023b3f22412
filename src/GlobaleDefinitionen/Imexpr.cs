/*
 * Holds one import/export log entry together with values from outside impr: till and branch labels
 * (kass_bez, fili_kurz) and position details such as bonNr, bonpos, kabp_key_agru and anzahl. The
 * class only stores values for a mapper.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Eintrag des Import-/Exportprotokolls (Tabelle impr) mit Kasse und Filiale.
    /// </summary>
    public class Imexpr : IAbbildung
    {
        public DateTime impr_datum { get; set; }

        public int impr_impexp_nr { get; set; }

        public string impr_status { get; set; }

        public string fili_kurz { get; set; }

        public string kass_bez { get; set; }

        public byte impr_typ { get; set; }

        public byte kass_kasse { get; set; }

        public int fili_key_fili { get; set; }

        public int kassenstart { get; set; }

        public int bonNr { get; set; }

        public int bonpos { get; set; }

        public string impr_memo { get; set; }

        public int kabp_key_agru { get; set; }

        public int anzahl { get; set; }

        public ElementStatus Status { get; set; }
    }
}
