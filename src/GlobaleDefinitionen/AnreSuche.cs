namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AnreSucheAdapter).
    /// </summary>
    public class AnreSuche : IAbbildung
    {
        public decimal anre_anre { get; set; }

        public string anre_kurz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
