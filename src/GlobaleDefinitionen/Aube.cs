/*
 * Aube carries data only. A new instance starts with Status Neu (enum value 0), and aube_edidat is
 * DateTime.MinValue until set.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aube.
    /// </summary>
    public class Aube : IAbbildung
    {
        public string aube_key_berechtigung { get; set; }

        public int aube_key_bero { get; set; }

        public byte aube_mandant { get; set; }

        public short aube_editor { get; set; }

        public DateTime aube_edidat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
