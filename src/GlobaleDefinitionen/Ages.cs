/*
 * Mirrors one ages row keyed by an int geschlecht column, with bez, editor, edit date and Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ages.
    /// </summary>
    public class Ages : IAbbildung
    {
        public byte ages_mandant { get; set; }

        /// <summary>
        /// Same type as Attr.attr_geschlecht, except that one is nullable.
        /// </summary>
        public int ages_geschlecht { get; set; }

        public string ages_bez { get; set; }

        public short ages_editor { get; set; }

        public DateTime ages_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
