/*
 * Property bag with no behaviour or equality members, so instances compare by reference. It has
 * the same properties, with the same types, as BuchungsparameterRuecknahme, except that KeyPosRef
 * is missing and PosRef, Praemie, Aktion, Editor, Furnitur and Kurs are added.
 */
using ElvoNex.Datenzugriff;
using System;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterVerkauf : IBuchungsparameterVerkauf
    {
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public int KeyFili { get; set; }
        public byte Artkz { get; set; }
        public byte PosRef { get; set; }
        public int Menge { get; set; }
        public decimal VkAkt { get; set; }
        public decimal VkIst { get; set; }
        public string Wetter { get; set; }
        /// <summary>
        /// Nullable, so the date can stay unset; the other value-typed fields default to 0 and the
        /// strings to null.
        /// </summary>
        public DateTime? BuchDatum { get; set; }
        public int KeyPers { get; set; }
        public int KeyKund { get; set; }
        public string RedGru { get; set; }
        public string Praemie { get; set; }
        public int Aktion { get; set; }
        public short Editor { get; set; }
        public string Waehrung { get; set; }
        public short Furnitur { get; set; }
        public int BonNr { get; set; }
        public decimal Kurs { get; set; }
        public string Referenz { get; set; }
        public string ReklGru { get; set; }
        public short Kasse { get; set; }
        public int KeyKast { get; set; }
        public int BonPos { get; set; }
        public decimal AgruPrwert { get; set; }
        public string AgruPrae { get; set; }
        public short AgruPrStatus { get; set; }
    }
}
