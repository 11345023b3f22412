namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (SharSucheAdapter).
    /// </summary>
    public class SharSuche : IAbbildung
    {
        public string shar_bez { get; set; }

        public short? shar_shar { get; set; }

        public ElementStatus Status { get; set; }
    }
}
