namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FiliSucheAdapter).
    /// </summary>
    public class FiliSuche : IAbbildung
    {
        public int fili_key_fili { get; set; }

        public decimal fili_fili { get; set; }

        public string fili_kurz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
