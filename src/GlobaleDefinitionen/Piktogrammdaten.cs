/*
 * Unlike the row classes around it, this class implements no IAbbildung and has no Status; it is a
 * plain container filled by whatever computes it. Umsatz, Bestand, OnlineVerkauf and OnlineRetoure
 * are ints, so fractional amounts cannot be held there, while every other figure is a decimal.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Kennzahlen einer Bilderlistenposition und die Werte, aus denen sie berechnet wurden.
    /// </summary>
    public class Piktogrammdaten
    {
        public decimal Aq { get; set; }

        public decimal Db { get; set; }

        public decimal DbProzent { get; set; }

        public decimal SollKalkulation { get; set; }

        public decimal IstAbschlag { get; set; }

        public decimal IstKalkulation { get; set; }

        public decimal Rohertrag { get; set; }

        public decimal RohertragProzent { get; set; }

        public decimal Tor { get; set; }

        public decimal Prof { get; set; }

        public int Umsatz { get; set; }

        public int Bestand { get; set; }

        public int OnlineVerkauf { get; set; }

        public int OnlineRetoure { get; set; }

        public decimal BestandEkNetto { get; set; }

        public decimal BestandEkBrutto { get; set; }

        public decimal UmsatzEkNetto { get; set; }

        public decimal UmsatzEkBrutto { get; set; }

        public decimal UmsatzVkIstNetto { get; set; }

        public decimal UmsatzVkIstBrutto { get; set; }

        public decimal BestandAnfangszeitraumEkNetto { get; set; }

        public decimal BestandAnfangszeitraumEkBrutto { get; set; }

        /// <summary>
        /// A reference to a type from the Auswertung namespace, which stays null until assigned.
        /// </summary>
        public Auswertung.InventoryInvestment InventoryInvestment { get; set; }
    }
}
