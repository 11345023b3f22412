/*
 * Mirrors one akti row: ab and bis dates, fili and filialen columns, redu_art with redu_wert, and
 * several bool flags, two of them nullable.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle akti.
    /// </summary>
    public class Akti : IAbbildung
    {
        public int akti_aktion { get; set; }

        public byte akti_mandant { get; set; }

        public int? akti_key_fili { get; set; }

        public string akti_bez { get; set; }

        /// <summary>
        /// akti_ab always holds a value; akti_bis is nullable and so may stay unset.
        /// </summary>
        public DateTime akti_ab { get; set; }

        public DateTime? akti_bis { get; set; }

        public string akti_memo { get; set; }

        /// <summary>
        /// A nullable int, the type Acod.acod_aktionscode has without null.
        /// </summary>
        public int? akti_aktionscode { get; set; }

        public string akti_ettyp { get; set; }

        /// <summary>
        /// A byte separate from Status and from akti_buchstatus; each is set on its own.
        /// </summary>
        public byte akti_status { get; set; }

        public string akti_where { get; set; }

        public string akti_filialen { get; set; }

        public short akti_editor { get; set; }

        public DateTime akti_editdat { get; set; }

        public DateTime akti_anlagedatum { get; set; }

        public bool? akti_aendere_vksoll { get; set; }

        public bool? akti_seit_artanlage { get; set; }

        public byte akti_redu_art { get; set; }

        public decimal akti_redu_wert { get; set; }

        public byte? akti_rund { get; set; }

        public decimal? akti_abzug { get; set; }

        public byte akti_buchstatus { get; set; }

        public bool akti_artikel_ohne_bestand { get; set; }

        public ElementStatus Status { get; set; }
    }
}
