/*
 * Mirrors one anla row with an int key and two strings, anla_anla and anla_bez.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle anla.
    /// </summary>
    public class Anla : IAbbildung
    {
        public byte anla_mandant { get; set; }

        /// <summary>
        /// Same type as the nullable Attr.attr_key_anla.
        /// </summary>
        public int anla_key_anla { get; set; }

        public string anla_anla { get; set; }

        public string anla_bez { get; set; }

        public short anla_editor { get; set; }

        public DateTime anla_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
