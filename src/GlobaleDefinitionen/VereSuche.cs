namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (VereSucheAdapter).
    /// </summary>
    public class VereSuche : IAbbildung
    {
        public string vere_verein { get; set; }

        public string vere_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
