namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Benutzer in der Auswahl der Stammdaten.
    /// </summary>
    public class StBenuAuswahl : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
