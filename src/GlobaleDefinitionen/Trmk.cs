/*
 * Mirrors one row of table trmk, with trmk_trademark as a string instead of a numeric key, its
 * bezeichnung, edit data and a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle trmk.
    /// </summary>
    public class Trmk : IAbbildung
    {
        public string trmk_trademark { get; set; }

        public byte trmk_mandant { get; set; }

        public string trmk_bez { get; set; }

        public short trmk_editor { get; set; }

        public DateTime trmk_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
