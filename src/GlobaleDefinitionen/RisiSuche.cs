namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RisiSucheAdapter).
    /// </summary>
    public class RisiSuche : IAbbildung
    {
        public string risi_risiko { get; set; }

        public string risi_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
