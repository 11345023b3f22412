namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (StkzSucheAdapter).
    /// </summary>
    public class StkzSuche : IAbbildung
    {
        public int stkz_key_stkz { get; set; }

        public string stkz_stkz { get; set; }

        public string stkz_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
