/*
 * Maps one row of the farb table to properties named after its columns, and farb_mandant and
 * farb_editdat are non-nullable, so they default to 0 and DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle farb.
    /// </summary>
    public class Farb : IAbbildung
    {
        public byte farb_mandant { get; set; }

        public string farb_farbe { get; set; }

        public string farb_bez { get; set; }

        public string farb_zisgrp { get; set; }

        public short farb_editor { get; set; }

        public DateTime farb_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
