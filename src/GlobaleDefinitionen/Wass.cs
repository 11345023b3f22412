/*
 * A row of table wass for one mandant, holding its key, code, description and the editor and
 * editdat columns.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle wass.
    /// </summary>
    public class Wass : IAbbildung
    {
        public byte wass_mandant { get; set; }

        public int wass_key_wass { get; set; }

        public string wass_wass { get; set; }

        public string wass_bez { get; set; }

        public short wass_editor { get; set; }

        /// <summary>
        /// Needs System for DateTime.
        /// </summary>
        public DateTime wass_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
