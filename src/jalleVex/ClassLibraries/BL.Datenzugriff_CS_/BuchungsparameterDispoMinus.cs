/*
 * Property bag with no equality members, so instances compare by reference; Positionen accepts any
 * IBuchungsparameterDispoMinusPosition implementation and is null until assigned.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoMinus : IBuchungsparameterDispoMinus
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int KeyFili { get; set; }
        public string Memo { get; set; }
        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue unless set.
        /// </summary>
        public DateTime Buchungsdatum { get; set; }
        public bool Laptopimport { get; set; }
        public string FsName { get; set; }
        public byte FsNummer { get; set; }
        public int FsAnzahl { get; set; }
        public string FsEan { get; set; }
        public IList<IBuchungsparameterDispoMinusPosition> Positionen { get; set; }
    }
 
}
