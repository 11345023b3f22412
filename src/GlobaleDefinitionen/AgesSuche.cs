namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AgesSucheAdapter).
    /// </summary>
    public class AgesSuche : IAbbildung
    {
        public int ages_geschlecht { get; set; }

        public string ages_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
