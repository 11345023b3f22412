/*
 * Maps one row of the ftext table, which holds four string columns with the suffixes funt, fhpt,
 * ferl and fkat, a mandant byte, ftext_bez, editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ftext.
    /// </summary>
    public class Ftext : IAbbildung
    {
        public string ftext_funt { get; set; }

        public string ftext_fhpt { get; set; }

        public string ftext_ferl { get; set; }

        public string ftext_fkat { get; set; }

        public byte ftext_mandant { get; set; }

        public string ftext_bez { get; set; }

        public short ftext_editor { get; set; }

        public DateTime ftext_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
