namespace GlobaleDefinitionen
{
    /// <summary>
    /// Die Verkaufskonditionen eines Artikels.
    /// </summary>
    public class ArtikelVkKonditionen : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
