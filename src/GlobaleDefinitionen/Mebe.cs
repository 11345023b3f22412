/*
 * Holds one mebe row linking the int keys mebe_key_aeik and mebe_key_bero; the unprefixed
 * AeikBezeichnung sits beside the first.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mebe.
    /// </summary>
    public class Mebe : IAbbildung
    {
        public string AeikBezeichnung { get; set; }

        public int mebe_key_aeik { get; set; }

        public int mebe_key_bero { get; set; }

        public byte mebe_mandant { get; set; }

        public short mebe_editor { get; set; }

        public DateTime mebe_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
