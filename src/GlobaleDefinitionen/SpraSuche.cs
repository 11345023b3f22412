namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (SpraSucheAdapter).
    /// </summary>
    public class SpraSuche : IAbbildung
    {
        public string spra_spr { get; set; }

        public string spra_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
