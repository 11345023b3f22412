/*
 * Erle carries data only, with no checks. A new instance has Status Neu, enum value 0, and
 * erle_editdat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle erle.
    /// </summary>
    public class Erle : IAbbildung
    {
        public byte erle_mandant { get; set; }

        public string erle_erlebnis { get; set; }

        public string erle_bez { get; set; }

        public string erle_zisgrp { get; set; }

        public short erle_editor { get; set; }

        public DateTime erle_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
