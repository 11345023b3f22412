/*
 * Plain property bag implementing IBuchungsparameterRuecknahme: it has no logic, validation or
 * equality members, so instances compare by reference and each property keeps its type default (0
 * or null) until a caller sets it.
 */
using ElvoNex.Datenzugriff;
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterRuecknahme : IBuchungsparameterRuecknahme
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int KeyFili { get; set; }
        public byte KeyPosRef { get; set; }
        public byte Artkz { get; set; }
        public int Menge { get; set; }
        public decimal VkAkt { get; set; }
        public decimal VkIst { get; set; }
        public string Wetter { get; set; }
        /// <summary>
        /// Nullable, so a caller can leave the date unset; a plain DateTime would hold
        /// DateTime.MinValue instead.
        /// </summary>
        public DateTime? BuchDatum { get; set; }
        public int KeyPers { get; set; }
        public int KeyKund { get; set; }
        public string Waehrung { get; set; }
        public int BonNr { get; set; }
        public string Referenz { get; set; }
        public string RedGru { get; set; }
        public string ReklGru { get; set; }
        public short Kasse { get; set; }
        public int KeyKast { get; set; }
        public int BonPos { get; set; }
        public decimal AgruPrwert { get; set; }
        public string AgruPrae { get; set; }
        public short AgruPrStatus { get; set; }
    }
}
