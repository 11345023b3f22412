namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AnlaSucheAdapter).
    /// </summary>
    public class AnlaSuche : IAbbildung
    {
        public int anla_key_anla { get; set; }

        public string anla_anla { get; set; }

        public string anla_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
