/*
 * Holds one aaus row as settable properties named like its columns, plus Status; the class has no
 * logic. aaus_mandant, aaus_key_agru and aaus_key_aaus have the same types (byte, int, byte) as
 * agru_mandant, agru_key_agru and aaus_key_aaus in ArtikellistenZeile. Several same-named
 * properties differ from ArtikellistenZeile in type or nullability, so copying between the two
 * needs care.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aaus.
    /// </summary>
    public class Aaus : IAbbildung
    {
        public byte aaus_mandant { get; set; }

        public int aaus_key_agru { get; set; }

        /// <summary>
        /// A byte, so the value ranges from 0 to 255.
        /// </summary>
        public byte aaus_key_aaus { get; set; }

        public string aaus_farbe { get; set; }

        public string aaus_farbbez { get; set; }

        public decimal? aaus_zis_farbe { get; set; }

        public string aaus_zis_farbbez { get; set; }

        public string aaus_matr { get; set; }

        public string aaus_matrbez { get; set; }

        public string aaus_form { get; set; }

        public string aaus_formbez { get; set; }

        public string aaus_weite { get; set; }

        public string aaus_absa { get; set; }

        public string aaus_absabez { get; set; }

        public string aaus_sohle { get; set; }

        public string aaus_sohlebez { get; set; }

        public string aaus_futter { get; set; }

        public string aaus_futtbez { get; set; }

        public string aaus_schaftbez { get; set; }

        public string aaus_lianr { get; set; }

        public string aaus_bild_name { get; set; }

        public string aaus_anrverein { get; set; }

        public string aaus_katalognr { get; set; }

        /// <summary>
        /// decimal? here but int in ArtikellistenZeile.aaus_lagernum, so copying needs a decision
        /// for null and a conversion to int.
        /// </summary>
        public decimal? aaus_lagernum { get; set; }

        public string aaus_lagerplatz { get; set; }

        public decimal? aaus_mime { get; set; }

        public decimal? aaus_sprengung { get; set; }

        public string aaus_zis_fabr_art { get; set; }

        /// <summary>
        /// Nullable bytes, 0 to 255 when set; no check keeps aaus_min_index at or below
        /// aaus_max_index.
        /// </summary>
        public byte? aaus_min_index { get; set; }

        public byte? aaus_max_index { get; set; }

        public short aaus_editor { get; set; }

        /// <summary>
        /// Non-nullable like aaus_editor and aaus_anlagedatum, so an unset value reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime aaus_editdat { get; set; }

        public DateTime? aaus_war_eing_dat { get; set; }

        public decimal? aaus_abschlag { get; set; }

        public string aaus_lief_ausf { get; set; }

        public string aaus_vere_ausf { get; set; }

        public string aaus_herst_anr { get; set; }

        public string aaus_herst_ausf { get; set; }

        public int? aaus_aktion { get; set; }

        public string aaus_imp_art { get; set; }

        public string aaus_gtin { get; set; }

        public string aaus_ordernr { get; set; }

        /// <summary>
        /// bool? here, but ArtikellistenZeile has a plain bool spelled aaus_NOS_Aktiv.
        /// </summary>
        public bool? aaus_nos_aktiv { get; set; }

        /// <summary>
        /// DateTime? here but plain DateTime in ArtikellistenZeile.aaus_post_it.
        /// </summary>
        public DateTime? aaus_post_it { get; set; }

        public short aaus_nos_mindestmenge { get; set; }

        public DateTime aaus_anlagedatum { get; set; }

        public string aaus_eigenschaft1 { get; set; }

        public string aaus_eigenschaft2 { get; set; }

        public bool? aaus_onlineartikel { get; set; }

        public string aaus_lief_farb_nr { get; set; }

        public string aaus_lief_modell_nr { get; set; }

        public string aaus_lief_marke { get; set; }

        public DateTime? aaus_lieferbar_von { get; set; }

        public DateTime? aaus_lieferbar_bis { get; set; }

        public DateTime? aaus_lieferbar_gh_von { get; set; }

        public DateTime? aaus_lieferbar_gh_bis { get; set; }

        public DateTime? aaus_bestellbar_von { get; set; }

        public DateTime? aaus_bestellbar_bis { get; set; }

        public DateTime? aaus_bestellbar_gh_von { get; set; }

        public DateTime? aaus_bestellbar_gh_bis { get; set; }

        /// <summary>
        /// Non-nullable, unlike aaus_nos_aktiv and aaus_onlineartikel, so an unset value reads as
        /// false.
        /// </summary>
        public bool aaus_noos_nl { get; set; }

        public string aaus_originalbild { get; set; }

        public ElementStatus Status { get; set; }
    }
}
