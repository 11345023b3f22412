/*
 * Maps one row of the fein table to properties named after its columns. fein_reihenfolge is an int
 * and fein_aktiv is a non-nullable bool, so an unset row reads as 0 and false.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle fein.
    /// </summary>
    public class Fein : IAbbildung
    {
        public byte fein_mandant { get; set; }

        public string fein_key_fein { get; set; }

        public string fein_kategorie { get; set; }

        public int fein_reihenfolge { get; set; }

        public string fein_controltyp { get; set; }

        public string fein_datentyp { get; set; }

        public bool fein_aktiv { get; set; }

        public string fein_operator { get; set; }

        public string fein_resourcekey { get; set; }

        public short fein_editor { get; set; }

        public DateTime fein_editdat { get; set; }

        public string fein_listentyp { get; set; }

        public ElementStatus Status { get; set; }
    }
}
