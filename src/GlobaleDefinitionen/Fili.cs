/*
 * Holds one fili row followed by land, spra, vere, prae and waer properties, so one object carries
 * those texts next to the row. Nullable columns such as fili_aufs, fili_ztlg and fili_praedat may
 * be null, while fili_key_fili, fili_fili and fili_anlagedatum default to 0 or DateTime.MinValue
 * when unset.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle fili.
    /// </summary>
    public class Fili : IAbbildung
    {
        public byte fili_mandant { get; set; }

        public int fili_key_fili { get; set; }

        public string fili_spr { get; set; }

        public decimal fili_fili { get; set; }

        public string fili_kurz { get; set; }

        public decimal? fili_aufs { get; set; }

        public string fili_ettyp { get; set; }

        public string fili_verein { get; set; }

        public string fili_mitg { get; set; }

        public string fili_ust_ident { get; set; }

        public string fili_memo { get; set; }

        public string fili_leitwaer { get; set; }

        public string fili_waer { get; set; }

        /// <summary>
        /// bool? gives three states, so code must handle null as well as true and false, and the
        /// same holds for fili_aktiv and fili_hpztlg.
        /// </summary>
        public bool? fili_ztlg { get; set; }

        public string fili_fiagr { get; set; }

        public decimal? fili_ges_flaeche { get; set; }

        public decimal? fili_ver_flaeche { get; set; }

        public bool? fili_aktiv { get; set; }

        public string fili_land { get; set; }

        public bool? fili_hpztlg { get; set; }

        public string fili_ztlg_figr { get; set; }

        public short fili_editor { get; set; }

        public DateTime fili_editdat { get; set; }

        public string fili_ilnummer { get; set; }

        public bool? fili_direktliefer { get; set; }

        public string fili_steuernummer { get; set; }

        public string fili_betriebsfa { get; set; }

        public string fili_praemie { get; set; }

        public DateTime? fili_praedat { get; set; }

        public DateTime fili_anlagedatum { get; set; }

        /// <summary>
        /// fili_deleditor and fili_deldat are nullable while fili_editor and fili_editdat are not,
        /// so only the del pair can be empty.
        /// </summary>
        public short? fili_deleditor { get; set; }

        public DateTime? fili_deldat { get; set; }

        public string fili_datev_kost1 { get; set; }

        public string fili_datev_kost2 { get; set; }

        public string fili_figr { get; set; }

        public short fili_efnet_status { get; set; }

        public bool? fili_etikettendruck { get; set; }

        /// <summary>
        /// The deco columns are non-nullable, so an unset relation id, store id or gebe value reads
        /// as 0.
        /// </summary>
        public decimal fili_deco_relationid { get; set; }

        public decimal fili_deco_storeid { get; set; }

        public byte fili_deco_gebe { get; set; }

        public short? fili_ansart_retoure { get; set; }

        /// <summary>
        /// Unlike the bool? flags above, these two plain bools are never null and default to false.
        /// </summary>
        public bool fili_kommissionslager { get; set; }

        public bool fili_onlinefiliale { get; set; }

        public string land_bez { get; set; }

        public string spra_bez { get; set; }

        public string vere_bez { get; set; }

        public string prae_bez { get; set; }

        public DateTime? prae_ab { get; set; }

        public DateTime? prae_bis { get; set; }

        public string waer_bez { get; set; }

        public string waer_zusatz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
