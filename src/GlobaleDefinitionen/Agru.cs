/*
 * Mirrors one agru row with many columns. ArtikelInfo derives from it and adds two aean strings,
 * so each property here also exists there. Columns typed as nullable value types can be unset.
 * Plain value-type columns default to zero, false or DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle agru.
    /// </summary>
    public class Agru : IAbbildung
    {
        public byte agru_mandant { get; set; }

        /// <summary>
        /// An int, the type used for agru keys in AeanAnzeige, Ambm, Ampl, Arlt, Attr, Aetg, Aeza
        /// and ArtikelSuche.
        /// </summary>
        public int agru_key_agru { get; set; }

        public string agru_anr { get; set; }

        /// <summary>
        /// agru_matchcode is an int, unlike the string agru_anr next to it.
        /// </summary>
        public int agru_matchcode { get; set; }

        public string agru_bez { get; set; }

        public string agru_set { get; set; }

        /// <summary>
        /// Three lief keys sit on this row: this int, the int agru_key_lief_gh and the nullable
        /// agru_key_lief_bevorzugt.
        /// </summary>
        public int agru_key_lief { get; set; }

        public int agru_key_lief_gh { get; set; }

        public decimal? agru_zis_lief { get; set; }

        public string agru_erlebnis { get; set; }

        public string agru_warengrp { get; set; }

        public string agru_branche { get; set; }

        public string agru_limod { get; set; }

        public string agru_libez { get; set; }

        public string agru_liwarengrp { get; set; }

        public short agru_key_saison { get; set; }

        public string agru_saisbez { get; set; }

        public byte? agru_jzkz { get; set; }

        public int? agru_valuta { get; set; }

        public string agru_memo { get; set; }

        public string agru_eti_text1 { get; set; }

        public string agru_eti_text2 { get; set; }

        /// <summary>
        /// Six nullable decimals, agru_vpe1 to agru_vpe6, each unset independently of the others.
        /// </summary>
        public decimal? agru_vpe1 { get; set; }

        public decimal? agru_vpe2 { get; set; }

        public decimal? agru_vpe3 { get; set; }

        public decimal? agru_vpe4 { get; set; }

        public decimal? agru_vpe5 { get; set; }

        public decimal? agru_vpe6 { get; set; }

        public byte agru_artkz { get; set; }

        public string agru_gg { get; set; }

        public short agru_key_mwkz { get; set; }

        public string agru_gruppe { get; set; }

        public string agru_aktimerkmal { get; set; }

        public string agru_risiko { get; set; }

        public string agru_praemie { get; set; }

        public DateTime? agru_praedat { get; set; }

        public string agru_ursprungsland { get; set; }

        /// <summary>
        /// Nullable here, while agru_bestart_gh further down is a plain byte.
        /// </summary>
        public byte? agru_bestart { get; set; }

        public string agru_zis_warengrp { get; set; }

        public string agru_prospekt { get; set; }

        public string agru_aktion { get; set; }

        public string agru_modul { get; set; }

        public int? agru_import_nr { get; set; }

        public short agru_editor { get; set; }

        public DateTime agru_editdat { get; set; }

        public DateTime agru_anlagedatum { get; set; }

        public int agru_key_herst { get; set; }

        /// <summary>
        /// The deleditor and deldat pair are both nullable; editor, editdat and anlagedatum are
        /// not.
        /// </summary>
        public short? agru_deleditor { get; set; }

        public DateTime? agru_deldat { get; set; }

        public string agru_fkat { get; set; }

        public string agru_ferl { get; set; }

        public string agru_fhpt { get; set; }

        public string agru_funt { get; set; }

        /// <summary>
        /// A nullable byte; Arau.arau_key_gebe has the same byte type without null.
        /// </summary>
        public byte? agru_key_gebe { get; set; }

        public string agru_ettyp { get; set; }

        public string agru_trademark { get; set; }

        public string agru_fedas { get; set; }

        public string agru_praemien_gruppe { get; set; }

        public byte agru_bestart_gh { get; set; }

        public byte agru_orderprogramm { get; set; }

        /// <summary>
        /// Plain bools, false by default; AeanAnzeige repeats agru_edi_artikel and
        /// agru_manueller_artikel.
        /// </summary>
        public bool agru_edi_artikel { get; set; }

        public bool agru_schaufensterartikel { get; set; }

        public bool agru_manueller_artikel { get; set; }

        public int? agru_key_lief_bevorzugt { get; set; }

        public ElementStatus Status { get; set; }
    }
}
