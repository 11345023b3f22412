/*
 * Mirrors one akep row: a bis_vk decimal, a rundung byte and an abzug decimal, with editor, edit
 * date and Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle akep.
    /// </summary>
    public class Akep : IAbbildung
    {
        public byte akep_mandant { get; set; }

        public int akep_key_akep { get; set; }

        public decimal akep_bis_vk { get; set; }

        /// <summary>
        /// Both are required values here, whereas Akti types akti_rund and akti_abzug as nullable.
        /// </summary>
        public byte akep_rundung { get; set; }

        public decimal akep_abzug { get; set; }

        public short akep_editor { get; set; }

        public DateTime akep_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
