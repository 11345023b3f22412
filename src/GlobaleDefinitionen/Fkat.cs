/*
 * Maps one row of the fkat table, which has two string columns plus editor and edit date, and no
 * mandant column.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle fkat.
    /// </summary>
    public class Fkat : IAbbildung
    {
        public string fkat_fkat { get; set; }

        public string fkat_bez { get; set; }

        public short fkat_editor { get; set; }

        public DateTime fkat_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
