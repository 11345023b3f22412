/*
 * Maps one row of the gebe table, where gebe_key_gebe and gebe_mandant are bytes from 0 to 255,
 * while gebe_fedas and gebe_len_wgru are nullable and may be null.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle gebe.
    /// </summary>
    public class Gebe : IAbbildung
    {
        public byte gebe_key_gebe { get; set; }

        public byte gebe_mandant { get; set; }

        public bool? gebe_fedas { get; set; }

        public byte? gebe_len_wgru { get; set; }

        public string gebe_bez { get; set; }

        public short gebe_editor { get; set; }

        public DateTime gebe_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
