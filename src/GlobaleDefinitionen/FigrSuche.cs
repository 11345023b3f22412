namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FigrSucheAdapter).
    /// </summary>
    public class FigrSuche : IAbbildung
    {
        public string figr_kurz { get; set; }

        public string figr_figr { get; set; }

        public ElementStatus Status { get; set; }
    }
}
