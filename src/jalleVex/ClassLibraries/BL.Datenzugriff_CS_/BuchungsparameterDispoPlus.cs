/*
 * Property bag with no behaviour: the nullable keys KeyLief, KeyHerst, KeySaison and KeyVert can
 * stay unset as null, while Liefertermin and Buchungsdatum are plain DateTime values that hold
 * DateTime.MinValue until assigned.
 */
using System;
using System.Collections.Generic;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoPlus : IBuchungsparameterDispoPlus
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int? KeyLief { get; set; }
        public DateTime Liefertermin { get; set; }
        public int Bestellnummer { get; set; }
        public short LfdNr { get; set; }
        public string KeyWgru { get; set; }
        public string KeyFarbe { get; set; }
        public int? KeyHerst { get; set; }
        public int? KeySaison { get; set; }
        public byte Lieferschein { get; set; }
        public string Waehrung { get; set; }
        public bool Saisonkurs { get; set; }
        public DateTime Buchungsdatum { get; set; }
        public bool Laptopimport { get; set; }
        public string Katalognummer { get; set; }
        /// <summary>
        /// Null until a caller assigns a list; entries may be any
        /// IBuchungsparameterDispoPlusPosition implementation.
        /// </summary>
        public IList<IBuchungsparameterDispoPlusPosition> Positionen { get; set; }
        public int? KeyVert { get; set; }
    }
}
