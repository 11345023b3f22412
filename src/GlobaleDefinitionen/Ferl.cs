/*
 * Maps one row of the ferl table, which, unlike most tables here, has no mandant column, only text
 * columns plus editor and edit date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ferl.
    /// </summary>
    public class Ferl : IAbbildung
    {
        public string ferl_ferl { get; set; }

        public string ferl_fkat { get; set; }

        public string ferl_bez { get; set; }

        public short ferl_editor { get; set; }

        public DateTime ferl_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
