/*
 * Mirrors one amko row that ties a kontext string and an eigenschaft string to decimal max and min
 * columns.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle amko.
    /// </summary>
    public class Amko : IAbbildung
    {
        public byte amko_mandant { get; set; }

        public int amko_key_amko { get; set; }

        public string amko_kontext { get; set; }

        public string amko_eigenschaft { get; set; }

        /// <summary>
        /// Both are plain decimals and default to 0.
        /// </summary>
        public decimal amko_max { get; set; }

        public decimal amko_min { get; set; }

        public short amko_editor { get; set; }

        public DateTime amko_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
