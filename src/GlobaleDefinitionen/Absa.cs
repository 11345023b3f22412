/*
 * Mirrors one absa row: a byte mandant, three string columns, the editor and edit date pair, and
 * Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle absa.
    /// </summary>
    public class Absa : IAbbildung
    {
        public byte absa_mandant { get; set; }

        public System.String absa_absa { get; set; }

        public System.String absa_zisgrp { get; set; }

        public System.String absa_bez { get; set; }

        public short absa_editor { get; set; }

        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue.
        /// </summary>
        public DateTime absa_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
