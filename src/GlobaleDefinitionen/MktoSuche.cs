/*
 * Holds one mkto search hit: the int mkto_key_mkto, the strings mkto_mkto, mkto_bez and mkto_name,
 * and Status.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (MktoSucheAdapter).
    /// </summary>
    public class MktoSuche : IAbbildung
    {
        public int mkto_key_mkto { get; set; }

        public string mkto_mkto { get; set; }

        public string mkto_bez { get; set; }

        public string mkto_name { get; set; }

        public ElementStatus Status { get; set; }
    }
}
