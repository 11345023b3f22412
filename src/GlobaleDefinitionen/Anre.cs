/*
 * Mirrors one anre row keyed by a decimal anre_anre, with three strings and the editor pair.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle anre.
    /// </summary>
    public class Anre : IAbbildung
    {
        public decimal anre_anre { get; set; }

        public byte anre_mandant { get; set; }

        public string anre_kurz { get; set; }

        public string anre_kopf { get; set; }

        public string anre_brief { get; set; }

        public short anre_editor { get; set; }

        public DateTime anre_editdat { get; set; }

        /// <summary>
        /// A nullable byte, the only value-type column here that may be unset.
        /// </summary>
        public byte? anre_importtyp { get; set; }

        public ElementStatus Status { get; set; }
    }
}
