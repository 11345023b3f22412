namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (HochSucheAdapter).
    /// </summary>
    public class HochSuche : IAbbildung
    {
        public int hoch_key_hoch { get; set; }

        public string hoch_hoch { get; set; }

        public string hoch_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
