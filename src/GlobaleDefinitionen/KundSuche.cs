/*
 * Holds one customer search hit as settable properties; kund_kund is a decimal, held beside the
 * separate int key kund_key_kund.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (KundeAdapter).
    /// </summary>
    public class KundSuche : IAbbildung
    {
        public byte kund_mandant { get; set; }

        public int kund_key_kund { get; set; }

        public decimal kund_kund { get; set; }

        public string kdap_name { get; set; }

        public ElementStatus Status { get; set; }
    }
}
