/*
 * Shares its layout with Reer. The class enforces no length limit on rema_memo, and its strings
 * stay null until assigned.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rema.
    /// </summary>
    public class Rema : IAbbildung
    {
        public byte rema_mandant { get; set; }

        public string rema_rema { get; set; }

        public string rema_bez { get; set; }

        public string rema_memo { get; set; }

        public short rema_editor { get; set; }

        public DateTime rema_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
