namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NaprSucheAdapter).
    /// </summary>
    public class NaprSuche : IAbbildung
    {
        public int napr_key_napr { get; set; }

        public string napr_napr { get; set; }

        public string napr_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
