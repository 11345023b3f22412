/*
 * Holds a mandant byte, two strings and editor data. redu_editdat is non-nullable, so an unset
 * instance reads DateTime.MinValue rather than null.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle redu.
    /// </summary>
    public class Redu : IAbbildung
    {
        public byte redu_mandant { get; set; }

        public string redu_redgru { get; set; }

        public string redu_bez { get; set; }

        public short redu_editor { get; set; }

        public DateTime redu_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
