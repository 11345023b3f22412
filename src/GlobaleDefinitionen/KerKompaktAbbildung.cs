/*
 * Holds one row of the compact key-figure evaluation: up to four grouping keys with labels,
 * several Auswertungsdaten blocks and online quantities. The Wareneinsatz getters add the Umsatz
 * and Bestand values on every read, so they follow later changes to those blocks.
 * WareneinsatzKalkulation, by contrast, is set by callers.
 */
using System;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der kompakten Kennzahlenauswertung (Ist, Vergleichszeitraum oder Differenz).
    /// </summary>
    public class KerKompaktAbbildung
    {
        public IComparable Kennzeichen1 { get; set; }

        public IComparable Kennzeichen2 { get; set; }

        public IComparable Kennzeichen3 { get; set; }

        public IComparable Kennzeichen4 { get; set; }

        public string Bezeichnung1 { get; set; }

        public string Bezeichnung2 { get; set; }

        public string Bezeichnung3 { get; set; }

        public string Bezeichnung4 { get; set; }

        public string MonatJahr { get; set; }

        public Auswertungsdaten Bestand { get; set; }

        public Auswertungsdaten BestandZeitraumAnfang { get; set; }

        public Auswertungsdaten Umsatz { get; set; }

        public Auswertungsdaten Wareneingang { get; set; }

        public Auswertungsdaten OffeneDispo { get; set; }

        public short SaisonKey { get; set; }

        public int OnlineVerkaufsMenge { get; set; }

        public int OnlineRetourenMenge { get; set; }

        public KerAbbildungsTypEnum AbbildungsTyp { get; set; }

        /// <summary>
        /// Wareneinsatz zum EK netto: verkaufte Ware und Bestand.
        /// </summary>
        public decimal WareneinsatzEkNetto
        {
            // A null Umsatz or Bestand counts as 0. For example, Umsatz EkNetto 100 with Bestand
            // null gives 100, and both null give 0.
            get { return _Summe(Umsatz?.EkNetto, Bestand?.EkNetto); }
        }

        public decimal WareneinsatzEkBrutto
        {
            get { return _Summe(Umsatz?.EkBrutto, Bestand?.EkBrutto); }
        }

        public decimal WareneinsatzVkAuswertBrutto
        {
            get { return _Summe(Umsatz?.VkAuswertBrutto, Bestand?.VkAuswertBrutto); }
        }

        public decimal WareneinsatzVkAuswertNetto
        {
            get { return _Summe(Umsatz?.VkAuswertNetto, Bestand?.VkAuswertNetto); }
        }

        /// <summary>
        /// A plain stored value, not derived from the Wareneinsatz sums above.
        /// </summary>
        public decimal WareneinsatzKalkulation { get; set; }

        /// <summary>
        /// Either argument may be null; a null adds nothing, so the result is never null.
        /// </summary>
        private static decimal _Summe(decimal? umsatzwert, decimal? bestandswert)
        {
            return (umsatzwert ?? 0) + (bestandswert ?? 0);
        }
    }
}
