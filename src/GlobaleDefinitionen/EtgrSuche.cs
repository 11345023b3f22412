namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (EtgrSucheAdapter).
    /// </summary>
    public class EtgrSuche : IAbbildung
    {
        public string etgr_bez { get; set; }

        public string etgr_kategorie { get; set; }

        public ElementStatus Status { get; set; }
    }
}
