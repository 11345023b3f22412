namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (AcodSucheAdapter).
    /// </summary>
    public class AcodSuche : IAbbildung
    {
        public int acod_aktionscode { get; set; }

        public string acod_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
