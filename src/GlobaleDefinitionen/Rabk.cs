/*
 * Holds four properties: a string typ, a byte aaus key, an int rabk key and a byte mandant, with
 * the same types as the matching fields in Rabf and Rabm.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rabk.
    /// </summary>
    public class Rabk : IAbbildung
    {
        public string rabk_typ { get; set; }

        public byte rabk_key_aaus { get; set; }

        public int rabk_key_rabk { get; set; }

        public byte rabk_mandant { get; set; }

        public ElementStatus Status { get; set; }
    }
}
