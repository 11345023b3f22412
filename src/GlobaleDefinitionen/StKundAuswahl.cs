namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Kunde in der Auswahl der Stammdaten.
    /// </summary>
    public class StKundAuswahl : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
