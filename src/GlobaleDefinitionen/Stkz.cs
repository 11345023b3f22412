/*
 * Mirrors one row of table stkz as settable properties with unchanged column names, plus a Status.
 * stkz_editdat is not nullable and reads DateTime.MinValue until it is set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle stkz.
    /// </summary>
    public class Stkz : IAbbildung
    {
        public byte stkz_mandant { get; set; }

        public int stkz_key_stkz { get; set; }

        public string stkz_stkz { get; set; }

        public string stkz_bez { get; set; }

        public short stkz_editor { get; set; }

        public DateTime stkz_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
