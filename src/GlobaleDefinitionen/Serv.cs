/*
 * Has the same shape as Ofar, Okat and Omat: a byte mandant, an int key, two strings, a short
 * editor and a non-nullable edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle serv.
    /// </summary>
    public class Serv : IAbbildung
    {
        public byte serv_mandant { get; set; }

        public int serv_key_serv { get; set; }

        public string serv_serv { get; set; }

        public string serv_bez { get; set; }

        public short serv_editor { get; set; }

        public DateTime serv_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
