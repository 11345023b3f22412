namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (MatrSucheAdapter).
    /// </summary>
    public class MatrSuche : IAbbildung
    {
        public string matr_matr { get; set; }

        public string matr_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
