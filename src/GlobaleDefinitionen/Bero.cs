/*
 * Bero carries data only. Its three bool flags are not nullable, so they start false, and a new
 * instance has Status Neu, enum value 0. bero_edidat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bero.
    /// </summary>
    public class Bero : IAbbildung
    {
        public int bero_key_bero { get; set; }

        public byte bero_mandant { get; set; }

        public string bero_bez { get; set; }

        public bool bero_ist_standard { get; set; }

        public bool bero_darf_alles { get; set; }

        public bool bero_darf_merkmale_bearbeiten { get; set; }

        public short bero_editor { get; set; }

        public DateTime bero_edidat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
