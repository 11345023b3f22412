namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (BeigSucheAdapter).
    /// </summary>
    public class BeigSuche : IAbbildung
    {
        public string beig_bez { get; set; }

        public string beig_eigenschaft { get; set; }

        public ElementStatus Status { get; set; }
    }
}
