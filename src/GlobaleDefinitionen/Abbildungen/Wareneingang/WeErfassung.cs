namespace GlobaleDefinitionen.Abbildungen.Wareneingang
{
    /// <summary>
    /// Eine Zeile der Wareneingangserfassung.
    /// </summary>
    public class WeErfassung : IAbbildung
    {
        public WeArtikeldaten WeArtikeldaten { get; set; }

        public ElementStatus Status { get; set; }
    }
}
