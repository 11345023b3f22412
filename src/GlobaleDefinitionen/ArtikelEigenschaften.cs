namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Eigenschaften eines Artikels.
    /// </summary>
    public class ArtikelEigenschaften : IAbbildung
    {
        public byte Mandant { get; set; }

        public ElementStatus Status { get; set; }
    }
}
