/*
 * Uses PascalCase properties rather than column-style names: an int KeyLief, a decimal
 * LieferantenNr and nine strings that stay null until set. Plz and Hausnummer are strings, so
 * leading zeros and letter suffixes survive.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Lieferant, der bei der Lieferantenauswahl gefunden wurde.
    /// </summary>
    public class StLiefAuswahl : IAbbildung
    {
        public int KeyLief { get; set; }

        public decimal LieferantenNr { get; set; }

        public string LiefKurz { get; set; }

        public string Name { get; set; }

        public string Land { get; set; }

        public string Plz { get; set; }

        public string Stadt { get; set; }

        public string Strasse { get; set; }

        public string Hausnummer { get; set; }

        public string Gln { get; set; }

        public string Email { get; set; }

        public ElementStatus Status { get; set; }
    }
}
