namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RechnernameLieferscheineSucheAdapter).
    /// </summary>
    public class RechnernameLieferscheineSuche : IAbbildung
    {
        public string dsvr_rechnername { get; set; }

        public ElementStatus Status { get; set; }
    }
}
