/*
 * Mirrors one row of table vere with bezeichnung, memo, catalogue settings, a supplier key and
 * edit data, plus a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle vere.
    /// </summary>
    public class Vere : IAbbildung
    {
        public byte vere_mandant { get; set; }

        public string vere_verein { get; set; }

        public string vere_bez { get; set; }

        public string vere_memo { get; set; }

        public string vere_katalogpraefix { get; set; }

        /// <summary>
        /// This nullable bool gives three states, so null has to be treated apart from false.
        /// </summary>
        public bool? vere_katalogersteller { get; set; }

        public short vere_editor { get; set; }

        public DateTime vere_editdat { get; set; }

        public int vere_key_lief { get; set; }

        public ElementStatus Status { get; set; }
    }
}
