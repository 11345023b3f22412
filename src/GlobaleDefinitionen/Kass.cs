/*
 * Holds one kass row with its settings, interface flags, remote strings and version strings. It
 * also carries values that are not kass columns: the branch number, the branch short name and
 * DarfGeaendertWerden. Most switches are bool?, so unset differs from false, while kass_retouren
 * and kass_export_einstellungen are plain bool.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kass.
    /// </summary>
    public class Kass : IAbbildung
    {
        public byte kass_kasse { get; set; }

        public byte kass_mandant { get; set; }

        public int kass_key_fili { get; set; }

        public string kass_bez { get; set; }

        public byte kass_typ { get; set; }

        public string kass_adresse { get; set; }

        public short kass_editor { get; set; }

        public DateTime kass_editdat { get; set; }

        public bool? kass_bildexport { get; set; }

        public string kass_remote_update { get; set; }

        public string kass_remote_transfer { get; set; }

        public string kass_remote_lokal { get; set; }

        public bool? kass_aktiv { get; set; }

        public byte kass_schnittstelle { get; set; }

        public bool? kass_etikettendruck { get; set; }

        public int? kass_atpc_nummer { get; set; }

        public bool? kass_zip_aktiv { get; set; }

        public bool? kass_ausgabekonten { get; set; }

        public short kass_termid { get; set; }

        public bool? kass_eccash { get; set; }

        public string kass_version_export { get; set; }

        public string kass_version_import { get; set; }

        public string kass_version_kasse { get; set; }

        public bool kass_retouren { get; set; }

        public bool kass_export_einstellungen { get; set; }

        /// <summary>
        /// Not a kass column; nothing in this class sets it, so its value comes from whoever fills
        /// the object.
        /// </summary>
        public bool DarfGeaendertWerden { get; set; }

        public decimal? fili_fili { get; set; }

        public string fili_kurz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
