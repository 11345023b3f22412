namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AbsaSucheAdapter).
    /// </summary>
    public class AbsaSuche : IAbbildung
    {
        public string absa_absa { get; set; }

        public string absa_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
