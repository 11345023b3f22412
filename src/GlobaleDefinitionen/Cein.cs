/*
 * Cein carries one row as settable properties with no logic. cein_konfiguration and cein_inhalt
 * are plain strings that nothing here parses. On a new instance cein_aktiv starts false, Status
 * starts Neu (enum value 0), and cein_editdat is DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle cein.
    /// </summary>
    public class Cein : IAbbildung
    {
        public byte cein_mandant { get; set; }

        public short cein_userid { get; set; }

        public string cein_formular { get; set; }

        public string cein_konstante { get; set; }

        public byte cein_lfdnr { get; set; }

        public string cein_kategorie { get; set; }

        public int cein_reihenfolge { get; set; }

        public bool cein_aktiv { get; set; }

        public string cein_konfiguration { get; set; }

        public string cein_inhalt { get; set; }

        public short cein_editor { get; set; }

        public DateTime cein_editdat { get; set; }

        public string ZusatzAnzeigetext { get; set; }

        public ElementStatus Status { get; set; }
    }
}
