/*
 * Holds a mandant byte, the strings risi_risiko and risi_bez, a short editor and a non-nullable
 * edit date; RisiSuche holds only the two strings.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle risi.
    /// </summary>
    public class Risi : IAbbildung
    {
        public byte risi_mandant { get; set; }

        public string risi_risiko { get; set; }

        public string risi_bez { get; set; }

        public short risi_editor { get; set; }

        public DateTime risi_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
