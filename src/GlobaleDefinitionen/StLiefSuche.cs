/*
 * Holds the supplier selection inputs as plain settable properties with no logic of their own. The
 * number range uses nullable bounds so that either side can be left open.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eingaben der Lieferantenauswahl; leere Eingaben schränken nicht ein.
    /// </summary>
    public class StLiefSuche
    {
        /// <summary>
        /// KeyLief is a plain int, so unlike the range bounds it cannot be null and defaults to 0.
        /// </summary>
        public int KeyLief { get; set; }

        public decimal? LieferantenNrVon { get; set; }

        public decimal? LieferantenNrBis { get; set; }

        public string LiefKurz { get; set; }

        public string Name { get; set; }

        public string Land { get; set; }

        public string Plz { get; set; }

        public string Stadt { get; set; }

        public string Strasse { get; set; }

        public string Email { get; set; }
    }
}
