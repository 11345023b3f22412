/*
 * Maps one row of the fhpt table to properties named after its columns. It has no mandant column,
 * and every column except editor and edit date is a string.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle fhpt.
    /// </summary>
    public class Fhpt : IAbbildung
    {
        public string fhpt_fhpt { get; set; }

        public string fhpt_ferl { get; set; }

        public string fhpt_fkat { get; set; }

        public string fhpt_bez { get; set; }

        public short fhpt_editor { get; set; }

        public DateTime fhpt_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
