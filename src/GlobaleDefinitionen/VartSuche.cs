namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (VartSucheAdapter).
    /// </summary>
    public class VartSuche : IAbbildung
    {
        public int vart_key_vart { get; set; }

        public string vart_vart { get; set; }

        public string vart_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
