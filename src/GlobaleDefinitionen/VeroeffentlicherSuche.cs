namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (VeroeffentlicherSucheAdapter).
    /// </summary>
    public class VeroeffentlicherSuche : IAbbildung
    {
        public short benu_userid { get; set; }

        public string benu_login { get; set; }

        public ElementStatus Status { get; set; }
    }
}
