namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RechnernameEtikettenSucheAdapter).
    /// </summary>
    public class RechnernameEtikettenSuche : IAbbildung
    {
        public string dsvr_rechnername { get; set; }

        public string dsvb_alias { get; set; }

        public ElementStatus Status { get; set; }
    }
}
