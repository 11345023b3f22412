/*
 * BLKurzPosition bundles one position's article fields, its Auswertungsdaten blocks, plain totals
 * and two value stores keyed by string. Formatted texts sit in a private dictionary that is
 * reachable only through the indexer, while NumWerte holds objects. The indexer getter tolerates
 * unknown and null names, but the setter rejects a null name. Nothing links the Auswertungsdaten
 * objects to totals such as BestandMenge or UmsatzVk, so each must be set separately.
 */
using System.Collections.Generic;

namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Position der Bilderliste: Artikel, Auswertungsdaten, Kennzahlen und die formatierten Werte ihrer Spalten.
    /// </summary>
    public class BLKurzPosition
    {
        /// <summary>
        /// Keys compare with the default case-sensitive comparer. After this["Menge"] = "12",
        /// this["menge"] still returns null.
        /// </summary>
        private readonly Dictionary<string, string> _Werte = new Dictionary<string, string>();

        public BLKurzPosition()
        {
            // NumWerte starts as an empty dictionary so callers can add to it at once. Its setter
            // is public, so it can still be replaced, even by null.
            NumWerte = new Dictionary<string, object>();
        }

        /// <summary>
        /// Der formatierte Wert einer Spalte; null, wenn die Spalte nicht ermittelt wurde.
        /// </summary>
        public string this[string feldname]
        {
            get
            {
                string wert;
                // The null check comes first so TryGetValue cannot throw ArgumentNullException. An
                // unknown name and a stored null both return null, so the two cannot be told
                // apart.
                return feldname != null && _Werte.TryGetValue(feldname, out wert) ? wert : null;
            }
            set
            {
                // Assigning overwrites an existing entry instead of throwing on a duplicate. A
                // null feldname throws ArgumentNullException here, unlike in the getter.
                _Werte[feldname] = value;
            }
        }

        /// <summary>
        /// Die ungerundeten Zahlenwerte der Spalten.
        /// </summary>
        public IDictionary<string, object> NumWerte { get; set; }

        public string aaus_bild_name { get; set; }

        public int agru_key_agru { get; set; }

        public string agru_anr { get; set; }

        public string aaus_lianr { get; set; }

        public string lief_kurz { get; set; }

        public decimal VkEmpf { get; set; }

        public decimal TerminTreue { get; set; }

        public Piktogrammdaten Piktogrammdaten { get; set; }

        public Auswertungsdaten Bestand { get; set; }

        public Auswertungsdaten BestandZeitraumAnfang { get; set; }

        public Auswertungsdaten Umsatz { get; set; }

        public Auswertungsdaten Wareneingang { get; set; }

        public Auswertungsdaten OffeneDispo { get; set; }

        public Auswertungsdaten BestandAnzahlArtikel { get; set; }

        public Auswertungsdaten UmsatzAnzahlArtikel { get; set; }

        public Auswertungsdaten WareneingangAnzahlArtikel { get; set; }

        public Auswertungsdaten OffeneDispoAnzahlArtikel { get; set; }

        public int BestandMenge { get; set; }

        public decimal BestandVk { get; set; }

        public int BestandMengeZeitraumAnfang { get; set; }

        public decimal BestandVkZeitraumAnfang { get; set; }

        public int UmsatzMenge { get; set; }

        public decimal UmsatzVk { get; set; }

        public int ReduMenge { get; set; }

        public decimal ReduWert { get; set; }

        public decimal ReduWertBrutto { get; set; }

        public decimal ReduWertNetto { get; set; }

        public decimal KalkverlustBrutto { get; set; }

        public decimal KalkverlustNetto { get; set; }

        public int WeMenge { get; set; }

        public decimal WeVk { get; set; }

        public int DispoMenge { get; set; }

        public int TransferMenge { get; set; }

        public int AuswahlMenge { get; set; }

        public int OnlineVerkaufsMenge { get; set; }

        public int OnlineRetourenMenge { get; set; }
    }
}
