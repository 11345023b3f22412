/*
 * Holds six IComparable level keys beside four Auswertungsdaten values: Umsatz and Furnituren,
 * each as Aktuell and Vergleich. It has no Status member and does not implement IAbbildung.
 */
using System;

namespace GlobaleDefinitionen.Abbildungen.Auswertung
{
    /// <summary>
    /// Umsatz und Furnituren im aktuellen und im Vergleichszeitraum je Zeit- und Filialebene.
    /// </summary>
    public class UabAbbildung
    {
        /// <summary>
        /// IComparable accepts any comparable value. For built-in types such as int and string,
        /// CompareTo throws ArgumentException when the two keys differ in runtime type.
        /// </summary>
        public IComparable Jahr { get; set; }

        public IComparable Monat { get; set; }

        public IComparable Woche { get; set; }

        public IComparable Tag { get; set; }

        public IComparable Stunde { get; set; }

        public IComparable Filiale { get; set; }

        public Auswertungsdaten UmsatzAktuell { get; set; }

        public Auswertungsdaten UmsatzVergleich { get; set; }

        public Auswertungsdaten FurniturenAktuell { get; set; }

        public Auswertungsdaten FurniturenVergleich { get; set; }
    }
}
