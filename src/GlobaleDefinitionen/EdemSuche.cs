namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (EdemSucheAdapter).
    /// </summary>
    public class EdemSuche : IAbbildung
    {
        public string edem_bez { get; set; }

        public decimal edem_edem { get; set; }

        public ElementStatus Status { get; set; }
    }
}
