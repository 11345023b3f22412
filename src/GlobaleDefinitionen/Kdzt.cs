/*
 * Stores one kdzt row: a text tied to both kdzt_key_kund and kdzt_key_kdte, with its own key
 * kdzt_key_kdzt, the mandant and the edit stamps.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle kdzt.
    /// </summary>
    public class Kdzt : IAbbildung
    {
        public byte kdzt_mandant { get; set; }

        public int kdzt_key_kund { get; set; }

        public int kdzt_key_kdte { get; set; }

        public int kdzt_key_kdzt { get; set; }

        public string kdzt_text { get; set; }

        public short kdzt_editor { get; set; }

        public DateTime kdzt_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
