namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (TrmkSucheAdapter).
    /// </summary>
    public class TrmkSuche : IAbbildung
    {
        public string trmk_trademark { get; set; }

        public string trmk_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
