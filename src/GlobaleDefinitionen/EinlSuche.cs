namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (EinlSucheAdapter).
    /// </summary>
    public class EinlSuche : IAbbildung
    {
        public int einl_key_einl { get; set; }

        public string einl_einl { get; set; }

        public string einl_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
