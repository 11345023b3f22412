/*
 * Mirrors one acod row keyed by an int aktionscode, with bez, editor, edit date and Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle acod (Aktionscodes).
    /// </summary>
    public class Acod : IAbbildung
    {
        /// <summary>
        /// Same int type as Akti.akti_aktionscode, which is nullable there.
        /// </summary>
        public int acod_aktionscode { get; set; }

        public byte acod_mandant { get; set; }

        public string acod_bez { get; set; }

        public short acod_editor { get; set; }

        public DateTime acod_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
