namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (GutaSucheAdapter).
    /// </summary>
    public class GutaSuche : IAbbildung
    {
        public int guta_key_guta { get; set; }

        public string guta_nummer { get; set; }

        public string guta_Bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
