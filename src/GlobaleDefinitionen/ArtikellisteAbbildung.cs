/*
 * Holds only an ElementStatus Status and no data columns.
 */
namespace GlobaleDefinitionen
{
    public class ArtikellisteAbbildung : IAbbildung
    {
        public ElementStatus Status { get; set; }
    }
}
