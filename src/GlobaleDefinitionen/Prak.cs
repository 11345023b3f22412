/*
 * Has no mandant property. prak_key_prak is an int, and prak_editdat defaults to
 * DateTime.MinValue.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle prak.
    /// </summary>
    public class Prak : IAbbildung
    {
        public int prak_key_prak { get; set; }

        public string prak_bez { get; set; }

        public short prak_editor { get; set; }

        public DateTime prak_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
