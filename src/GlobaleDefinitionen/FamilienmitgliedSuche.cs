/*
 * Holds one search hit with three kund columns and the element status, as every IAbbildung type in
 * these files does.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (FamilienmitgliedSucheAdapter).
    /// </summary>
    public class FamilienmitgliedSuche : IAbbildung
    {
        public int kund_key_kund { get; set; }

        public decimal kund_kund { get; set; }

        public string kund_kurz { get; set; }

        public ElementStatus Status { get; set; }
    }
}
