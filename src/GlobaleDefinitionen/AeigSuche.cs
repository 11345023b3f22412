namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AeigSucheAdapter).
    /// </summary>
    public class AeigSuche : IAbbildung
    {
        public string aeig_bez { get; set; }

        public string aeig_aeig { get; set; }

        public ElementStatus Status { get; set; }
    }
}
