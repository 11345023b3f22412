/*
 * Maps one row of the ferg table to properties named after its columns, with ferg_key_ferg as an
 * int. ferg_sichtbar and ferg_istpflichtfeld are plain bools, so unset values read as false rather
 * than null.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ferg.
    /// </summary>
    public class Ferg : IAbbildung
    {
        public byte ferg_mandant { get; set; }

        public int ferg_key_ferg { get; set; }

        public short ferg_reihenfolge { get; set; }

        public string ferg_listentyp { get; set; }

        public string ferg_bezeichnung { get; set; }

        public short ferg_listenreferenz { get; set; }

        public short ferg_editor { get; set; }

        public DateTime ferg_editdat { get; set; }

        public bool ferg_sichtbar { get; set; }

        public bool ferg_istpflichtfeld { get; set; }

        public string ferg_bereich { get; set; }

        public ElementStatus Status { get; set; }
    }
}
