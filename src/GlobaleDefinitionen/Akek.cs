namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Einkaufskondition eines Lieferanten.
    /// </summary>
    public class Akek : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
