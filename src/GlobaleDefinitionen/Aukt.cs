/*
 * Aukt carries data only and has no validation or logic. aukt_summierung is bool?, so it can be
 * null as well as true or false. A new instance has Status Neu, enum value 0.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aukt.
    /// </summary>
    public class Aukt : IAbbildung
    {
        public byte aukt_mandant { get; set; }

        public int aukt_key_aukt { get; set; }

        public int aukt_konto { get; set; }

        public string aukt_bez { get; set; }

        public bool? aukt_summierung { get; set; }

        public short aukt_editor { get; set; }

        public DateTime aukt_editdat { get; set; }

        public short aukt_key_mwkz { get; set; }

        public string mwkz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
