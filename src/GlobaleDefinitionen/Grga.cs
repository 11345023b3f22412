/*
 * Maps one row of the grga table, where grga_ref_gg and grga_gg_herkunft are strings like grga_gg.
 * grga_aenderbar is bool?, so it can be true, false or null.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle grga.
    /// </summary>
    public class Grga : IAbbildung
    {
        public byte grga_mandant { get; set; }

        public string grga_gg { get; set; }

        public string grga_bez { get; set; }

        public string grga_ref_gg { get; set; }

        public bool? grga_aenderbar { get; set; }

        public short grga_editor { get; set; }

        public DateTime grga_editdat { get; set; }

        public string grga_kurz { get; set; }

        public string grga_gg_herkunft { get; set; }

        public ElementStatus Status { get; set; }
    }
}
