namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (ReduSucheAdapter).
    /// </summary>
    public class ReduSuche : IAbbildung
    {
        public string redu_redgru { get; set; }

        public string redu_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
