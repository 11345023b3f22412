namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (BenuSucheAdapter).
    /// </summary>
    public class BenuSuche : IAbbildung
    {
        public short benu_userid { get; set; }

        public string benu_login { get; set; }

        public ElementStatus Status { get; set; }
    }
}
