/*
 * prap_key_prak is an int, the same type as Prak's key, and prap_posnr is a byte from 0 to 255.
 * prap_aktiv is nullable while prap_additiv is not.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle prap.
    /// </summary>
    public class Prap : IAbbildung
    {
        public int prap_key_prak { get; set; }

        public byte prap_posnr { get; set; }

        public string prap_bez { get; set; }

        public decimal prap_rabatt { get; set; }

        public bool prap_additiv { get; set; }

        public bool? prap_aktiv { get; set; }

        public ElementStatus Status { get; set; }
    }
}
