/*
 * Mirrors one aeik row: a byte mandant, an int key, bezeichnung, the editor and edit date pair,
 * and Status.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle aeik.
    /// </summary>
    public class Aeik : IAbbildung
    {
        public byte aeik_mandant { get; set; }

        public int aeik_key_aeik { get; set; }

        public string aeik_bezeichnung { get; set; }

        public short aeik_editor { get; set; }

        public DateTime aeik_editdat { get; set; }

        public ElementStatus Status { get; set; }
    }
}
