namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RabaSucheAdapter).
    /// </summary>
    public class RabaSuche : IAbbildung
    {
        public short raba_art { get; set; }

        public string raba_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
