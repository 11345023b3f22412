/*
 * Mirrors one ambm row keyed by agru, aaus and lief keys, with an int mindest_menge, an editor, an
 * edit date and an anlage date.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle ambm.
    /// </summary>
    public class Ambm : IAbbildung
    {
        public byte ambm_mandant { get; set; }

        public int ambm_key_agru { get; set; }

        public byte ambm_key_aaus { get; set; }

        public int ambm_key_lief { get; set; }

        /// <summary>
        /// A plain int, so an unset value reads as 0.
        /// </summary>
        public int ambm_mindest_menge { get; set; }

        public short ambm_editor { get; set; }

        public DateTime ambm_editdat { get; set; }

        public DateTime ambm_anlagedatum { get; set; }

        public ElementStatus Status { get; set; }
    }
}
