/*
 * Has the same shape as Rema: a mandant, three strings including a memo, an editor and a
 * non-nullable edit date. The strings stay null until assigned.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle reer.
    /// </summary>
    public class Reer : IAbbildung
    {
        public byte reer_mandant { get; set; }

        public string reer_reer { get; set; }

        public string reer_bez { get; set; }

        public string reer_memo { get; set; }

        public short reer_editor { get; set; }

        public DateTime reer_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
