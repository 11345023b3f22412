/*
 * Holds one kurs row as plain settable properties, plus KeySaison and Status, which carry no kurs_
 * prefix.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kurs.
    /// </summary>
    public class Kurs : IAbbildung
    {
        public byte kurs_mandant { get; set; }

        public string kurs_waervon { get; set; }

        public string kurs_waerin { get; set; }

        public byte kurs_kursart { get; set; }

        public DateTime kurs_abdatum { get; set; }

        /// <summary>
        /// Unlike kurs_abdatum, which always holds a value, kurs_bisdatum can be null.
        /// </summary>
        public DateTime? kurs_bisdatum { get; set; }

        public decimal kurs_kurs { get; set; }

        public short kurs_editor { get; set; }

        public DateTime kurs_editdat { get; set; }

        public int KeySaison { get; set; }

        public ElementStatus Status { get; set; }
    }
}
