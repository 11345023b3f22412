/*
 * Maps one row of the fobe table, whose date property is named fobe_edidat rather than using the
 * editdat suffix of the other tables here.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle fobe.
    /// </summary>
    public class Fobe : IAbbildung
    {
        public string fobe_key_formular { get; set; }

        public string fobe_key_berechtigung { get; set; }

        public int fobe_key_bero { get; set; }

        public byte fobe_mandant { get; set; }

        public short fobe_editor { get; set; }

        public DateTime fobe_edidat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
