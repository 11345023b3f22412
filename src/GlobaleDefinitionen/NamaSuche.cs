namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (NamaSucheAdapter).
    /// </summary>
    public class NamaSuche : IAbbildung
    {
        public int nama_key_nama { get; set; }

        public string nama_nama { get; set; }

        public string nama_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
