namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (BreiSucheAdapter).
    /// </summary>
    public class BreiSuche : IAbbildung
    {
        public int brei_key_brei { get; set; }

        public string brei_brei { get; set; }

        public string brei_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
