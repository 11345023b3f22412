namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FiagSucheAdapter).
    /// </summary>
    public class FiagSuche : IAbbildung
    {
        public string fiag_kurz { get; set; }

        public string fiag_fiagr { get; set; }

        public int fiag_ztlg_key_fili { get; set; }

        public ElementStatus Status { get; set; }
    }
}
