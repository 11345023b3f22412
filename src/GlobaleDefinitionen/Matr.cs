/*
 * Holds one matr row as settable properties: the byte mandant, the string matr_matr with its
 * matr_bez, and edit data.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle matr.
    /// </summary>
    public class Matr : IAbbildung
    {
        public byte matr_mandant { get; set; }

        public string matr_matr { get; set; }

        public string matr_bez { get; set; }

        public short matr_editor { get; set; }

        public DateTime matr_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
