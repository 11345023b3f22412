/*
 * rabf_typ, rabf_key_aaus, rabf_key_rabk and rabf_mandant match the four Rabk properties in type.
 * They sit next to a byte position, the nullable rabf_aktiv, rabf_bez, the decimal rabf_rabatt and
 * the non-nullable rabf_additiv.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rabf.
    /// </summary>
    public class Rabf : IAbbildung
    {
        public byte rabf_posnr { get; set; }

        public string rabf_typ { get; set; }

        public byte rabf_key_aaus { get; set; }

        public int rabf_key_rabk { get; set; }

        public byte rabf_mandant { get; set; }

        public bool? rabf_aktiv { get; set; }

        public string rabf_bez { get; set; }

        public decimal rabf_rabatt { get; set; }

        public bool rabf_additiv { get; set; }

        public ElementStatus Status { get; set; }
    }
}
