namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FarbSucheAdapter).
    /// </summary>
    public class FarbSuche : IAbbildung
    {
        public string farb_farbe { get; set; }

        public string farb_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
