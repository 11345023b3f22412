namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RelaSucheAdapter).
    /// </summary>
    public class RelaSuche : IAbbildung
    {
        public string rela_rela { get; set; }

        public string rela_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
