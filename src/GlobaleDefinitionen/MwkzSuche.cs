/*
 * Holds one mwkz search hit with the same four short and string fields as Mwkz, minus mandant,
 * flag and edit data.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (MwkzSucheAdapter).
    /// </summary>
    public class MwkzSuche : IAbbildung
    {
        public short mwkz_key_mwkz { get; set; }

        public string mwkz_bez { get; set; }

        public short mwkz_mwstkz { get; set; }

        public short mwkz_mwst_typ { get; set; }

        public ElementStatus Status { get; set; }
    }
}
