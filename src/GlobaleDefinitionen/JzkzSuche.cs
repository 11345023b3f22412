namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (JzkzSucheAdapter).
    /// </summary>
    public class JzkzSuche : IAbbildung
    {
        public byte jzkz_jzkz { get; set; }

        public string jzkz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
