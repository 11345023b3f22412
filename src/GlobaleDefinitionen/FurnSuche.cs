namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FurnSucheAdapter).
    /// </summary>
    public class FurnSuche : IAbbildung
    {
        public byte furn_furnitur { get; set; }

        public string furn_bez { get; set; }

        public short? furn_key_mwkz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
