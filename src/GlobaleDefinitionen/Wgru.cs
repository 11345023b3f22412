/*
 * Mirrors one row of table wgru with all its columns: bezeichnung and short forms, three gg
 * fields, risk, aufs, Mehrwertsteuer key, premium, cost fields, web settings and edit data, plus a
 * Status. Warengruppe shows the same group with bezeichnungen beside the keys.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle wgru.
    /// </summary>
    public class Wgru : IAbbildung
    {
        public byte wgru_mandant { get; set; }

        public string wgru_warengrp { get; set; }

        public string wgru_bez { get; set; }

        public string wgru_kurz { get; set; }

        public string wgru_prlg { get; set; }

        public string wgru_risiko { get; set; }

        public decimal? wgru_aufs { get; set; }

        public string wgru_bild_name { get; set; }

        public string wgru_gg { get; set; }

        public string wgru_ziswarengrp { get; set; }

        /// <summary>
        /// This has the same short? type as Warengruppe.MwKz, so the value copies across without
        /// conversion.
        /// </summary>
        public short? wgru_key_mwkz { get; set; }

        public decimal? wgru_gpl_verk { get; set; }

        public decimal? wgru_gpl_abverk { get; set; }

        public bool? wgru_alteas { get; set; }

        public string wgru_ettyp { get; set; }

        public string wgru_praemie { get; set; }

        /// <summary>
        /// A single nullable date here, whereas Warengruppe carries PraemieVon and PraemieBis.
        /// </summary>
        public DateTime? wgru_praedat { get; set; }

        public short wgru_editor { get; set; }

        public DateTime wgru_editdat { get; set; }

        public string wgru_datev_kost1 { get; set; }

        public string wgru_datev_kost2 { get; set; }

        public bool? wgru_lager { get; set; }

        public string wgru_kurz_kasse { get; set; }

        public string wgru_gg2 { get; set; }

        public string wgru_gg3 { get; set; }

        /// <summary>
        /// This is a non-nullable byte, so it reads 0 when unset, unlike the nullable fields around
        /// it.
        /// </summary>
        public byte wgru_web_gg { get; set; }

        public string wgru_web_bez { get; set; }

        public string wgru_web_memo { get; set; }

        public ElementStatus Status { get; set; }
    }
}
