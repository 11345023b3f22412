/*
 * Has the same layout as Okat under omat_ names. Strings default to null and omat_editdat to
 * DateTime.MinValue, because the DateTime here is not nullable.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle omat.
    /// </summary>
    public class Omat : IAbbildung
    {
        public byte omat_mandant { get; set; }

        public int omat_key_omat { get; set; }

        public string omat_omat { get; set; }

        public string omat_bez { get; set; }

        public short omat_editor { get; set; }

        public DateTime omat_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
