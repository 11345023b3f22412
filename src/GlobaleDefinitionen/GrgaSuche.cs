namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (GrgaSucheAdapter).
    /// </summary>
    public class GrgaSuche : IAbbildung
    {
        public string grga_gg { get; set; }

        public string grga_bez { get; set; }

        public string Groessen { get; set; }

        public ElementStatus Status { get; set; }
    }
}
