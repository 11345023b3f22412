namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (LageSucheAdapter).
    /// </summary>
    public class LageSuche : IAbbildung
    {
        public string lage_lagerplatz { get; set; }

        public string lage_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
