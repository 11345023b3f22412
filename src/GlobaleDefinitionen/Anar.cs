/*
 * Mirrors one anar row keyed by a short ansart, with bez, kategorie and the editor pair.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle anar.
    /// </summary>
    public class Anar : IAbbildung
    {
        public byte anar_mandant { get; set; }

        public short anar_ansart { get; set; }

        public string anar_bez { get; set; }

        /// <summary>
        /// A nullable bool, so aenderbar can be true, false or unset.
        /// </summary>
        public bool? anar_aenderbar { get; set; }

        public short anar_editor { get; set; }

        public DateTime anar_editdat { get; set; }

        public byte anar_kategorie { get; set; }

        public ElementStatus Status { get; set; }
    }
}
