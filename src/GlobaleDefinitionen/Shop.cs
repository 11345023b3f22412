/*
 * Besides the shop_ columns, the same flat object carries five PascalCase strings: FilialeKurz,
 * Shopart, SharFormat, Versandart and EdemUebertragung. Most options are nullable, so null stays
 * distinct from 0 or false. shop_filialpreise, shop_alle_eans, shop_kundensuche and
 * shop_umsatzverbuchung are not nullable and read false or 0 until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle shop.
    /// </summary>
    public class Shop : IAbbildung
    {
        /// <summary>
        /// shop_fili is a nullable decimal while shop_key_fili is a nullable int; they are separate
        /// values.
        /// </summary>
        public decimal? shop_fili { get; set; }

        public string FilialeKurz { get; set; }

        public string Shopart { get; set; }

        public string SharFormat { get; set; }

        public string Versandart { get; set; }

        public string EdemUebertragung { get; set; }

        public short shop_key_shop { get; set; }

        public byte shop_mandant { get; set; }

        public short shop_shop { get; set; }

        public string shop_bez { get; set; }

        public short? shop_shar { get; set; }

        public int? shop_key_fili { get; set; }

        public string shop_reva { get; set; }

        public string shop_lieferzeit { get; set; }

        public decimal? shop_edem { get; set; }

        public byte? shop_periode_option { get; set; }

        public byte? shop_periode_art { get; set; }

        public short? shop_periode { get; set; }

        public byte? shop_winwa_bild { get; set; }

        public byte? shop_bild_count { get; set; }

        public bool? shop_fv { get; set; }

        public bool? shop_oa_webtoagru { get; set; }

        public bool? shop_oa_agrutoweb { get; set; }

        public short shop_editor { get; set; }

        public DateTime shop_editdat { get; set; }

        public decimal? shop_vkosten { get; set; }

        public decimal? shop_vkostenfrei_ab { get; set; }

        /// <summary>
        /// Both export dates are nullable, so null stays distinct from any real date, including
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? shop_letzter_export { get; set; }

        public DateTime? shop_letzter_vollst_export { get; set; }

        /// <summary>
        /// shop_bestand_minus, shop_gesamtbestand_minus and shop_gesamtbestand_markplatz_minus are
        /// nullable bytes, from 0 to 255 when set.
        /// </summary>
        public byte? shop_bestand_minus { get; set; }

        public string shop_export_firma { get; set; }

        public bool shop_filialpreise { get; set; }

        public bool shop_alle_eans { get; set; }

        public byte? shop_gesamtbestand_minus { get; set; }

        public byte? shop_gesamtbestand_markplatz_minus { get; set; }

        public short shop_kundensuche { get; set; }

        public short shop_umsatzverbuchung { get; set; }

        public ElementStatus Status { get; set; }
    }
}
