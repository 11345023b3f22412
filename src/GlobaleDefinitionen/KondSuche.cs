/*
 * Search hit carrying key, code, description and kond_rabatt: a subset of Kond without the mandant
 * or the edit stamps.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (KondSucheAdapter).
    /// </summary>
    public class KondSuche : IAbbildung
    {
        public int kond_key_kond { get; set; }

        public string kond_kond { get; set; }

        public string kond_bez { get; set; }

        public decimal kond_rabatt { get; set; }

        public ElementStatus Status { get; set; }
    }
}
