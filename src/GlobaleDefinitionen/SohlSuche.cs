namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (SohlSucheAdapter).
    /// </summary>
    public class SohlSuche : IAbbildung
    {
        public string sohl_sohle { get; set; }

        public string sohl_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
