namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NaenSucheAdapter).
    /// </summary>
    public class NaenSuche : IAbbildung
    {
        public int naen_key_naen { get; set; }

        public string naen_naen { get; set; }

        public string naen_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
