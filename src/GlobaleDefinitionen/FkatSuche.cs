namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FkatSucheAdapter).
    /// </summary>
    public class FkatSuche : IAbbildung
    {
        public string fkat_fkat { get; set; }

        public string fkat_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
