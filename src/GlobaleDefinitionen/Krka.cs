/*
 * Stores one krka row: the string krka_kartentyp, the mandant, a description, a nullable
 * krka_provsatz, and the editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle krka.
    /// </summary>
    public class Krka : IAbbildung
    {
        public string krka_kartentyp { get; set; }

        public byte krka_mandant { get; set; }

        public string krka_bez { get; set; }

        public decimal? krka_provsatz { get; set; }

        public short krka_editor { get; set; }

        public DateTime krka_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
