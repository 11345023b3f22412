namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (WaerSucheAdapter).
    /// </summary>
    public class WaerSuche : IAbbildung
    {
        public string waer_waer { get; set; }

        public string waer_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
