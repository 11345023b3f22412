/*
 * Holds one lfkn row as settable properties, pairing the int keys lfkn_key_lief and lfkn_key_fili
 * with the string lfkn_kundennummer.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle lfkn.
    /// </summary>
    public class Lfkn : IAbbildung
    {
        public byte lfkn_mandant { get; set; }

        public int lfkn_key_lief { get; set; }

        public int lfkn_key_fili { get; set; }

        public string lfkn_kundennummer { get; set; }

        public short lfkn_editor { get; set; }

        public DateTime lfkn_editdat { get; set; }

        public DateTime lfkn_anlagedatum { get; set; }

        /// <summary>
        /// A decimal, while lfkn_key_fili is an int; the two are separate fields and nothing here
        /// links them.
        /// </summary>
        public decimal lfkn_filialnummer { get; set; }

        public string lfkn_filialbezeichnung { get; set; }

        public ElementStatus Status { get; set; }
    }
}
