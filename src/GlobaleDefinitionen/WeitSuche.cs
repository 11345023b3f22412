namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (WeitSucheAdapter).
    /// </summary>
    public class WeitSuche : IAbbildung
    {
        public string weit_weite { get; set; }

        public string weit_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
