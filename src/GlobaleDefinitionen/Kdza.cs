/*
 * Stores one kdza row that links kdza_key_kund to kdza_key_kdat under a mandant, with editor and
 * edit date; it holds only keys.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdza.
    /// </summary>
    public class Kdza : IAbbildung
    {
        public byte kdza_mandant { get; set; }

        public int kdza_key_kund { get; set; }

        public int kdza_key_kdat { get; set; }

        public short kdza_editor { get; set; }

        public DateTime kdza_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
