/*
 * Etgr carries data only, and etgr_lfdnr, being a byte, holds 0 to 255. A new instance has Status
 * Neu, enum value 0, and etgr_editdat is DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle etgr.
    /// </summary>
    public class Etgr : IAbbildung
    {
        public byte etgr_mandant { get; set; }

        public int etgr_key_etgr { get; set; }

        public string etgr_kategorie { get; set; }

        public string etgr_bez { get; set; }

        public byte etgr_lfdnr { get; set; }

        public string etgr_groesse { get; set; }

        public short etgr_editor { get; set; }

        public DateTime etgr_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
