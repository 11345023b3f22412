/*
 * Maps one row of the grps table, where grps_pos_ref and grps_int_pos are bytes limited to 0 to
 * 255, and grps_gg is a string like grga_gg in Grga.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle grps.
    /// </summary>
    public class Grps : IAbbildung
    {
        public byte grps_mandant { get; set; }

        public string grps_gg { get; set; }

        public byte grps_pos_ref { get; set; }

        public byte grps_int_pos { get; set; }

        public string grps_groesse { get; set; }

        public string grps_druck { get; set; }

        public short grps_editor { get; set; }

        public DateTime grps_editdat { get; set; }

        public string grps_originalgroesse { get; set; }

        public ElementStatus Status { get; set; }
    }
}
