/*
 * Mirrors one row of table vers as settable properties with column names as they stand, plus a
 * Status. vers_vers is a string code with no numeric key.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle vers.
    /// </summary>
    public class Vers : IAbbildung
    {
        public byte vers_mandant { get; set; }

        public string vers_vers { get; set; }

        public string vers_bez { get; set; }

        public short vers_editor { get; set; }

        public DateTime vers_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
