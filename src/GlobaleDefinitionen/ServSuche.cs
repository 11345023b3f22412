namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (ServSucheAdapter).
    /// </summary>
    public class ServSuche : IAbbildung
    {
        public int serv_key_serv { get; set; }

        /// <summary>
        /// serv_serv is a string, distinct from the int key serv_key_serv.
        /// </summary>
        public string serv_serv { get; set; }

        public string serv_bez { get; set; }

        public ElementStatus Status { get; set; }
    }
}
