/*
 * Like Reer and Rema, it has a mandant, bez, memo, editor and editdat. It adds an extra string,
 * rekl_typ, declared after the edit fields.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle rekl.
    /// </summary>
    public class Rekl : IAbbildung
    {
        public byte rekl_mandant { get; set; }

        public string rekl_reklgru { get; set; }

        public string rekl_bez { get; set; }

        public string rekl_memo { get; set; }

        public short rekl_editor { get; set; }

        public DateTime rekl_editdat { get; set; }

        public string rekl_typ { get; set; }

        public ElementStatus Status { get; set; }
    }
}
