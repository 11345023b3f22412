/*
 * Property bag with no behaviour; Buchungsdatum is nullable and stays null until set, and
 * instances compare by reference.
 */
using System;
using ElvoNex.Backend.Basis;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterDispoVerteilung : IBuchungsparameterDispoVerteilung
    {
        public int VonKeyFiliale { get; set; }
        public int AnKeyFiliale { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public string Sortiment { get; set; }
        public DateTime? Buchungsdatum { get; set; }
        public byte Lieferschein { get; set; }
    }
}
