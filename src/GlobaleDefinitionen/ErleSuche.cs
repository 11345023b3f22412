namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (ErleSucheAdapter).
    /// </summary>
    public class ErleSuche : IAbbildung
    {
        public string erle_erlebnis { get; set; }

        public string erle_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
