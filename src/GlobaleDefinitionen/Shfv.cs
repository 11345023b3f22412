/*
 * shfv_key_fili is an int and shfv_key_shop a short, the same type as Shop's shop_key_shop.
 * shfv_rang is a short and shfv_art a byte.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle shfv.
    /// </summary>
    public class Shfv : IAbbildung
    {
        public byte shfv_art { get; set; }

        public short shfv_rang { get; set; }

        public int shfv_key_fili { get; set; }

        public short shfv_key_shop { get; set; }

        public byte shfv_mandant { get; set; }

        public short shfv_editor { get; set; }

        public DateTime shfv_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
