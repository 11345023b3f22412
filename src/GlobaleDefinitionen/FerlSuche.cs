namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FerlSucheAdapter).
    /// </summary>
    public class FerlSuche : IAbbildung
    {
        public string ferl_ferl { get; set; }

        public string ferl_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
