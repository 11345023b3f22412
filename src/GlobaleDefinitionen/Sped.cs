/*
 * Has an int key and a single string, sped_kuerzel, but no bez property. sped_editdat defaults to
 * DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle sped.
    /// </summary>
    public class Sped : IAbbildung
    {
        public byte sped_mandant { get; set; }

        public int sped_key_sped { get; set; }

        public string sped_kuerzel { get; set; }

        public short sped_editor { get; set; }

        public DateTime sped_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
