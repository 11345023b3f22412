/*
 * Mirrors one attr row for one agru and aaus key pair. It holds id and bez strings, many bool
 * flags that default to false, and many nullable int keys that stay null until set. Its editor and
 * editdat pair uses the same short and DateTime types as the other table classes.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle attr.
    /// </summary>
    public class Attr : IAbbildung
    {
        public byte attr_mandant { get; set; }

        /// <summary>
        /// An int, and below it a byte: the agru and aaus key types used by Agru and ArtikelSuche.
        /// </summary>
        public int attr_key_agru { get; set; }

        public byte attr_key_aaus { get; set; }

        /// <summary>
        /// The id and bez strings come in pairs for matr, farb and weite, and each may be null
        /// independently.
        /// </summary>
        public string attr_matr_id { get; set; }

        public string attr_matr_bez { get; set; }

        public string attr_farb_id { get; set; }

        public string attr_farb_bez { get; set; }

        public string attr_farb_eas { get; set; }

        public string attr_herst_artnr { get; set; }

        public string attr_lief_artnr { get; set; }

        public string attr_katalog_bez { get; set; }

        public bool attr_nos_faehig { get; set; }

        public string attr_vland { get; set; }

        public string attr_wwsident { get; set; }

        public string attr_prospekt { get; set; }

        public string attr_eveinheit { get; set; }

        public string attr_oeas { get; set; }

        public short attr_editor { get; set; }

        /// <summary>
        /// Non-nullable, so an unset editdat is DateTime.MinValue.
        /// </summary>
        public DateTime attr_editdat { get; set; }

        public string attr_ofedas { get; set; }

        public string attr_weite_id { get; set; }

        public string attr_weite_bez { get; set; }

        /// <summary>
        /// Plain bool flags such as attr_export_schuhe24 default to false.
        /// </summary>
        public bool attr_export_schuhe24 { get; set; }

        public string attr_noei_eigenschaft { get; set; }

        public bool attr_tls { get; set; }

        public bool attr_oss { get; set; }

        /// <summary>
        /// A nullable decimal, unlike the int keys around it.
        /// </summary>
        public decimal? attr_bild_id { get; set; }

        /// <summary>
        /// A nullable int; Ages.ages_geschlecht is the same type without null.
        /// </summary>
        public int? attr_geschlecht { get; set; }

        public bool attr_zugabe { get; set; }

        public bool attr_zugabefaehig { get; set; }

        /// <summary>
        /// Nine nullable int keys run from attr_key_anla to attr_key_wass; attr_key_anla is typed
        /// like Anla.anla_key_anla.
        /// </summary>
        public int? attr_key_anla { get; set; }

        public int? attr_key_brei { get; set; }

        public int? attr_key_einl { get; set; }

        public int? attr_key_hoch { get; set; }

        public int? attr_key_ofar { get; set; }

        public int? attr_key_okat { get; set; }

        public int? attr_key_omat { get; set; }

        public int? attr_key_tief { get; set; }

        public int? attr_key_wass { get; set; }

        /// <summary>
        /// A run of plain bool flags follows, each false until set; nothing in this class ties one
        /// flag to another.
        /// </summary>
        public bool attr_prime { get; set; }

        public bool attr_ebay_plus { get; set; }

        public bool attr_schuhe_de { get; set; }

        public bool attr_zalando { get; set; }

        public bool attr_ebay { get; set; }

        public bool attr_amazon { get; set; }

        public bool attr_spartoo { get; set; }

        public bool attr_1_but { get; set; }

        public bool attr_real { get; set; }

        public bool attr_otto { get; set; }

        public bool attr_mirapodo { get; set; }

        public bool attr_hood { get; set; }

        public bool attr_klingel { get; set; }

        public bool attr_onlinefiliale { get; set; }

        public bool attr_ku13 { get; set; }

        public bool attr_pos { get; set; }

        /// <summary>
        /// A string among the bool flags, so it can be null.
        /// </summary>
        public string attr_vers_vers { get; set; }

        public bool attr_tamaris { get; set; }

        public bool attr_check24 { get; set; }

        public bool attr_yatego { get; set; }

        public bool attr_export_shopfair24 { get; set; }

        public bool attr_wasserdicht { get; set; }

        public bool attr_wechselfussbett { get; set; }

        /// <summary>
        /// Seven more nullable int keys, attr_key_napl to attr_key_kond.
        /// </summary>
        public int? attr_key_napl { get; set; }

        public int? attr_key_nama { get; set; }

        public int? attr_key_napr { get; set; }

        public int? attr_key_nave { get; set; }

        public int? attr_key_naen { get; set; }

        public int? attr_key_stkz { get; set; }

        public int? attr_key_kond { get; set; }

        /// <summary>
        /// Same string type as ArtikelSuche.attr_vedes_lieferantenanr.
        /// </summary>
        public string attr_vedes_lieferantenanr { get; set; }

        public bool attr_festpreis { get; set; }

        public bool attr_kein_etikett { get; set; }

        public bool attr_sortiert { get; set; }

        public bool attr_aboutyou { get; set; }

        public bool attr_legero { get; set; }

        public bool attr_gaxsys { get; set; }

        public bool attr_goertz { get; set; }

        public bool attr_look_of_the_week { get; set; }

        public bool attr_werbeartikel { get; set; }

        public bool attr_grosshandel { get; set; }

        public string attr_vertriebsstatus { get; set; }

        /// <summary>
        /// Two nullable shorts, so lieferzeit and bestand_demo can be unset rather than 0.
        /// </summary>
        public short? attr_lieferzeit { get; set; }

        public short? attr_bestand_demo { get; set; }

        /// <summary>
        /// A nullable int key like the ones above.
        /// </summary>
        public int? attr_key_serv { get; set; }

        public string attr_werbemittel { get; set; }

        public string attr_masse { get; set; }

        public bool attr_vedes { get; set; }

        public bool attr_dsl { get; set; }

        /// <summary>
        /// attr_key_vart is the last nullable int key.
        /// </summary>
        public int? attr_key_vart { get; set; }

        public string attr_ek_abwicklung { get; set; }

        public bool attr_ohne_bestand { get; set; }

        public bool attr_kassen_service { get; set; }

        public ElementStatus Status { get; set; }
    }
}
