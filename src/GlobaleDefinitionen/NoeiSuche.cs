namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NoeiSucheAdapter).
    /// </summary>
    public class NoeiSuche : IAbbildung
    {
        public string noei_bez { get; set; }

        public string noei_eigenschaft { get; set; }

        public ElementStatus Status { get; set; }
    }
}
