/*
 * Holds one mapl row; mapl_default_aktiv and mapl_aktiv are separate bools, and ampl_key_agru
 * carries the ampl_ prefix, not mapl_.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle mapl.
    /// </summary>
    public class Mapl : IAbbildung
    {
        public byte mapl_mandant { get; set; }

        public int mapl_key_mapl { get; set; }

        public string mapl_bezeichnung { get; set; }

        public bool mapl_default_aktiv { get; set; }

        public bool mapl_aktiv { get; set; }

        public int ampl_key_agru { get; set; }

        public ElementStatus Status { get; set; }
    }
}
