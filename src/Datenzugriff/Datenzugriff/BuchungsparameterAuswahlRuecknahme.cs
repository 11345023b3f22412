/*
 * Plain property bag of input values for an AuswahlRuecknahme booking. It does no validation or
 * conversion, so every value reaches its reader exactly as set. The DateTime properties stay
 * DateTime.MinValue when left unset.
 */
using System;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsparameterAuswahlRuecknahme : IBuchungsparameterAuswahlRuecknahme
    {
        public int KeyFili { get; set; }
        public byte Kasse { get; set; }
        public int KeyKast { get; set; }
        public int BonNr { get; set; }
        public int BonPos { get; set; }
        /// <summary>
        /// The Awal-prefixed properties repeat the KeyFili, Kasse, KeyKast, BonNr and BonPos set,
        /// with the same types, as a second and separate key.
        /// </summary>
        public int AwalKeyFili { get; set; }
        public byte AwalKasse { get; set; }
        public int AwalKeyKast { get; set; }
        public int AwalBonNr { get; set; }
        public int AwalBonPos { get; set; }
        public int KeyAgru { get; set; }
        public byte KeyAaus { get; set; }
        public byte PosRef { get; set; }
        public byte ArtKz { get; set; }
        public int Menge { get; set; }
        public decimal VkAkt { get; set; }
        public decimal VkIst { get; set; }
        public string Wetter { get; set; }
        public DateTime VkDatum { get; set; }
        public int KeyPers { get; set; }
        public int KeyKund { get; set; }
        public DateTime EditDat { get; set; }
        public string Waehrung { get; set; }
        public bool IstStorniert { get; set; }
        public int KeyBlgk { get; set; }
        public string BelegNummer { get; set; }
        public string Referenz { get; set; }
    }
}
