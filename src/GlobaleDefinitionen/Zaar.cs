/*
 * Mirrors one row of table zaar: the Zahlungsart as a byte, mandant, bezeichnung, a nullable
 * beleg, order and active flag, and edit data, plus a Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle zaar.
    /// </summary>
    public class Zaar : IAbbildung
    {
        public byte zaar_zahlungsart { get; set; }

        public byte zaar_mandant { get; set; }

        public string zaar_bez { get; set; }

        public byte? zaar_beleg { get; set; }

        public byte? zaar_reihenfolge { get; set; }

        /// <summary>
        /// This is nullable, so null is distinct from false.
        /// </summary>
        public bool? zaar_aktiv { get; set; }

        public short zaar_editor { get; set; }

        public DateTime zaar_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
