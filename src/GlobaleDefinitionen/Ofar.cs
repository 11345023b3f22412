/*
 * A plain row holder: mandant is a byte (0 to 255), the key is an int, and ofar_editdat is a
 * non-nullable DateTime that reads DateTime.MinValue until it is set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ofar.
    /// </summary>
    public class Ofar : IAbbildung
    {
        public byte ofar_mandant { get; set; }

        public int ofar_key_ofar { get; set; }

        public string ofar_ofar { get; set; }

        public string ofar_bez { get; set; }

        public short ofar_editor { get; set; }

        public DateTime ofar_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
