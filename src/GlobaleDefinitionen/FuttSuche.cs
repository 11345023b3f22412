namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FuttSucheAdapter).
    /// </summary>
    public class FuttSuche : IAbbildung
    {
        public string futt_futter { get; set; }

        public string futt_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
