/*
 * Holds one mwkz row; the short mwkz_key_mwkz has the same type as mwst_key_mwkz in Mwst, and
 * mwkz_auswaehlbar defaults to false.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mwkz.
    /// </summary>
    public class Mwkz : IAbbildung
    {
        public byte mwkz_mandant { get; set; }

        public short mwkz_key_mwkz { get; set; }

        public string mwkz_bez { get; set; }

        public short mwkz_mwstkz { get; set; }

        public short mwkz_mwst_typ { get; set; }

        public bool mwkz_auswaehlbar { get; set; }

        public ElementStatus Status { get; set; }
    }
}
