/*
 * Carries one receipt-line search hit identified by mandant, branch key, till, receipt number and
 * position. Quantity, total price and edit date are nullable, so a hit may lack them and readers
 * must handle null.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Position eines Kassenbons, gefunden über Bonnummer, Artikelnummer oder Bezeichnung.
    /// </summary>
    public class KabpSuche : IAbbildung
    {
        public byte kabp_mandant { get; set; }

        public int kabp_key_fili { get; set; }

        public byte kabp_kasse { get; set; }

        public int kabp_bonnr { get; set; }

        public int kabp_bonpos { get; set; }

        public string kabp_anr { get; set; }

        public string kabp_bezeichnung { get; set; }

        public int? kabp_menge { get; set; }

        public decimal? kabp_vkist_gesamt { get; set; }

        public DateTime? kabp_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
