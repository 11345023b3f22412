/*
 * A search hit with Reva's reva, bez, revk and key_mwkz values in the same types, declared in a
 * different order.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (RevaSucheAdapter).
    /// </summary>
    public class RevaSuche : IAbbildung
    {
        public string reva_bez { get; set; }

        public short reva_key_mwkz { get; set; }

        public string reva_reva { get; set; }

        public decimal reva_revk { get; set; }

        public ElementStatus Status { get; set; }
    }
}
