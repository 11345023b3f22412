namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Verkaufserfassung.
    /// </summary>
    public class VerkaufsErfassung : IAbbildung
    {
        public VerkaufArtikeldaten VerkaufArtikeldaten { get; set; }

        public ElementStatus Status { get; set; }
    }
}
