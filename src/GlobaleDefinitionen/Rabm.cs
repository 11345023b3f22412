/*
 * Shares Rabf's typ, key, mandant, posnr and nullable aktiv fields. In place of a name and an
 * additive flag, it carries rabm_abmenge and rabm_rabatt as decimals.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rabm.
    /// </summary>
    public class Rabm : IAbbildung
    {
        public byte rabm_posnr { get; set; }

        public string rabm_typ { get; set; }

        public byte rabm_key_aaus { get; set; }

        public int rabm_key_rabk { get; set; }

        public byte rabm_mandant { get; set; }

        public bool? rabm_aktiv { get; set; }

        public decimal rabm_abmenge { get; set; }

        public decimal rabm_rabatt { get; set; }

        public ElementStatus Status { get; set; }
    }
}
