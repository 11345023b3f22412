/*
 * Bran carries data only, with no checks. A new instance has Status Neu, enum value 0, and
 * bran_editdat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle bran.
    /// </summary>
    public class Bran : IAbbildung
    {
        public byte bran_mandant { get; set; }

        public string bran_branche { get; set; }

        public string bran_bez { get; set; }

        public string bran_zisgrp { get; set; }

        public short bran_editor { get; set; }

        public DateTime bran_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
