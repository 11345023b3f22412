/*
 * Auswertungsdaten only stores totals and computes nothing, so Spanne and Rohertrag hold whatever
 * the filling code puts there. Quantities are int and amounts are decimal, and every property
 * starts at zero on a new instance.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die summierten Mengen und Werte eines Auswertungsvorgangs für eine Ergebniszeile.
    /// </summary>
    public class Auswertungsdaten
    {
        public int Menge { get; set; }

        public int AnzahlArtikel { get; set; }

        public int ReduMenge { get; set; }

        public int OnlineVerkauf { get; set; }

        public int OnlineRetoure { get; set; }

        /// <summary>
        /// Brutto and Netto values are separate properties. Nothing here keeps a pair consistent,
        /// so each one must be set on its own.
        /// </summary>
        public decimal EkBrutto { get; set; }

        public decimal EkNetto { get; set; }

        public decimal BtEk { get; set; }

        public decimal EkKosten { get; set; }

        public decimal VkAktBrutto { get; set; }

        public decimal VkAktNetto { get; set; }

        public decimal VkAuswertBrutto { get; set; }

        public decimal VkAuswertNetto { get; set; }

        public decimal AvgVkBrutto { get; set; }

        public decimal AvgVkNetto { get; set; }

        public decimal VkIstBrutto { get; set; }

        public decimal VkIstNetto { get; set; }

        public decimal VkSollChargeBrutto { get; set; }

        public decimal VkSollChargeNetto { get; set; }

        public decimal ReduWertBrutto { get; set; }

        public decimal ReduWertNetto { get; set; }

        public decimal KalkverlustBrutto { get; set; }

        public decimal KalkverlustNetto { get; set; }

        /// <summary>
        /// ReduWert is independent of ReduWertBrutto and ReduWertNetto, so setting one does not
        /// change the others.
        /// </summary>
        public decimal ReduWert { get; set; }

        /// <summary>
        /// Spanne (Abschlag) in Prozent des Verkaufswerts.
        /// </summary>
        public decimal Spanne { get; set; }

        /// <summary>
        /// Rohertrag: Verkaufswert netto abzüglich Einkaufswert.
        /// </summary>
        public decimal Rohertrag { get; set; }
    }
}
