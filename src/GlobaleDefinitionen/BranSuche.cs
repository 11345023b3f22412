namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (BranSucheAdapter).
    /// </summary>
    public class BranSuche : IAbbildung
    {
        public string bran_branche { get; set; }

        public string bran_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
