namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (BuchungsgrundSucheAdapter).
    /// </summary>
    public class BuchungsgrundSuche : IAbbildung
    {
        public string bugr_bez { get; set; }

        public string bugr_grund { get; set; }

        public ElementStatus Status { get; set; }
    }
}
