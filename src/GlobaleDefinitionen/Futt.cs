/*
 * Maps one row of the futt table, which holds mandant, the string columns futt_futter and
 * futt_bez, editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle futt.
    /// </summary>
    public class Futt : IAbbildung
    {
        public byte futt_mandant { get; set; }

        public string futt_futter { get; set; }

        public string futt_bez { get; set; }

        public short futt_editor { get; set; }

        public DateTime futt_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
