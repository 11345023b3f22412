/*
 * Maps one row of the funt table, which has no mandant column, and its fhpt, ferl and fkat strings
 * match the column suffixes of Fhpt and Ftext.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle funt.
    /// </summary>
    public class Funt : IAbbildung
    {
        public string funt_funt { get; set; }

        public string funt_fhpt { get; set; }

        public string funt_ferl { get; set; }

        public string funt_fkat { get; set; }

        public string funt_bez { get; set; }

        public short funt_editor { get; set; }

        public DateTime funt_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
