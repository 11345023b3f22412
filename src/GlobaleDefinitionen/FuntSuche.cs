namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FuntSucheAdapter).
    /// </summary>
    public class FuntSuche : IAbbildung
    {
        public string funt_funt { get; set; }

        public string funt_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
