/*
 * Search hit holding a cut-off date, its creation date and the inst_key_inst key of the entry.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (InventurStichtagSucheAdapter).
    /// </summary>
    public class InventurStichtagSuche : IAbbildung
    {
        public DateTime inst_stichtag { get; set; }

        public DateTime inst_anlagedatum { get; set; }

        public int inst_key_inst { get; set; }

        public ElementStatus Status { get; set; }
    }
}
