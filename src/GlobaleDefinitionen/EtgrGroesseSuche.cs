namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (EtgrSucheAdapter).
    /// </summary>
    public class EtgrGroesseSuche : IAbbildung
    {
        public byte etgr_lfdnr { get; set; }

        public string etgr_groesse { get; set; }

        public string etgr_kategorie { get; set; }

        public ElementStatus Status { get; set; }
    }
}
