/*
 * A row of table weit for one mandant, holding its code, description and the editor and editdat
 * columns.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle weit.
    /// </summary>
    public class Weit : IAbbildung
    {
        public byte weit_mandant { get; set; }

        public string weit_weite { get; set; }

        public string weit_bez { get; set; }

        public short weit_editor { get; set; }

        /// <summary>
        /// Needs System for DateTime.
        /// </summary>
        public DateTime weit_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
