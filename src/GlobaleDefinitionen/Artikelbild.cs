namespace GlobaleDefinitionen
{
    /// <summary>
    /// Das Bild eines Artikels.
    /// </summary>
    public class Artikelbild : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
