/*
 * Holds one line of the article list as settable properties with no logic: agru_ and aaus_ values,
 * further codes, many properties ending in _bez, and Status. Types and nullability of several
 * properties differ from the same-named ones in Aaus.
 */
using System;
using GlobaleDefinitionen;

namespace GlobaleDefinitionen.Abbildungen
{
    /// <summary>
    /// Eine Zeile der Artikelliste: die gewählten Spalten eines Artikels und seiner Ausführung.
    /// </summary>
    public class ArtikellistenZeile : IAbbildung
    {
        /// <summary>
        /// Same types as aaus_mandant, aaus_key_agru and aaus_key_aaus in Aaus (byte, int, byte).
        /// </summary>
        public byte agru_mandant { get; set; }

        public int agru_key_agru { get; set; }

        public byte aaus_key_aaus { get; set; }

        public string agru_anr { get; set; }

        public string agru_libez { get; set; }

        public string aaus_lianr { get; set; }

        public int lief_lief { get; set; }

        public string lief_kurz { get; set; }

        /// <summary>
        /// The only nullable value-type property in this class; the other arvk_ and all arek_
        /// amounts are plain decimals that read 0 when unset.
        /// </summary>
        public decimal? arvk_vk_soll { get; set; }

        public string aaus_bild_name { get; set; }

        public int agru_matchcode { get; set; }

        public string aaus_farbe { get; set; }

        public string farb_bez { get; set; }

        public string aaus_weite { get; set; }

        public string weit_bez { get; set; }

        public string agru_trademark { get; set; }

        public string trmk_bez { get; set; }

        public string agru_warengrp { get; set; }

        public string aaus_katalognr { get; set; }

        public string wgru_bez { get; set; }

        /// <summary>
        /// Independent properties; nothing here derives one amount from another.
        /// </summary>
        public decimal arek_brutto { get; set; }

        public decimal arek_rabatt { get; set; }

        public decimal arek_kosten { get; set; }

        public decimal arek_netto { get; set; }

        public decimal arvk_vk_redu { get; set; }

        public decimal arvk_aufs { get; set; }

        public decimal arvk_vk_akt { get; set; }

        public decimal arvk_mond { get; set; }

        public string agru_gg { get; set; }

        public string agru_fedas { get; set; }

        public string agru_fkat { get; set; }

        public string fkat_bez { get; set; }

        public string agru_ferl { get; set; }

        public string ferl_bez { get; set; }

        public string agru_fhpt { get; set; }

        public string fhpt_bez { get; set; }

        public string agru_funt { get; set; }

        public string funt_bez { get; set; }

        /// <summary>
        /// A byte, so the value ranges from 0 to 255.
        /// </summary>
        public byte sais_saison { get; set; }

        public string sais_bez { get; set; }

        public string agru_branche { get; set; }

        public string bran_bez { get; set; }

        public int agru_valuta { get; set; }

        public string agru_risiko { get; set; }

        public string risi_bez { get; set; }

        public string agru_ursprungsland { get; set; }

        public string aaus_matr { get; set; }

        public string matr_bez { get; set; }

        public string aaus_form { get; set; }

        public string form_bez { get; set; }

        public string aaus_absa { get; set; }

        public string absa_bez { get; set; }

        public string agru_erlebnis { get; set; }

        public string erle_bez { get; set; }

        public string aaus_sohle { get; set; }

        public string sohl_bez { get; set; }

        public string aaus_futter { get; set; }

        public string futt_bez { get; set; }

        public string aaus_lagerplatz { get; set; }

        /// <summary>
        /// int here, while Aaus.aaus_lagernum is decimal?, so a null or fractional source value has
        /// to be resolved before it fits.
        /// </summary>
        public int aaus_lagernum { get; set; }

        public string lage_bez { get; set; }

        public string aaus_eigenschaft1 { get; set; }

        public string aaus_eigenschaft2 { get; set; }

        public string attr_farb_bez { get; set; }

        public string attr_matr_bez { get; set; }

        /// <summary>
        /// Plain bool spelled with capital NOS, while Aaus has bool? aaus_nos_aktiv; a null there
        /// can only become false here.
        /// </summary>
        public bool aaus_NOS_Aktiv { get; set; }

        public bool agru_edi_artikel { get; set; }

        public byte agru_jzkz { get; set; }

        public string jzkz_bez { get; set; }

        public bool agru_schaufensterartikel { get; set; }

        public string agru_memo { get; set; }

        /// <summary>
        /// Non-nullable, while Aaus.aaus_post_it is DateTime?, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime aaus_post_it { get; set; }

        public int attr_geschlecht { get; set; }

        public string ages_bez { get; set; }

        public string aaus_ordernr { get; set; }

        public ElementStatus Status { get; set; }
    }
}
