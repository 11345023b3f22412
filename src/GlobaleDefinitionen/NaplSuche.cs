namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NaplSucheAdapter).
    /// </summary>
    public class NaplSuche : IAbbildung
    {
        public int napl_key_napl { get; set; }

        public string napl_napl { get; set; }

        public string napl_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
