namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NaveSucheAdapter).
    /// </summary>
    public class NaveSuche : IAbbildung
    {
        public int nave_key_nave { get; set; }

        public string nave_nave { get; set; }

        public string nave_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
