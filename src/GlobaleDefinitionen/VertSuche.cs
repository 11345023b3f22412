/*
 * Holds one hit of the vert search: key, number, bezeichnung and filial text, the same columns as
 * Vert but without mandant, filialkeys or edit data.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Ein Treffer der Suche (VertSucheAdapter).
    /// </summary>
    public class VertSuche : IAbbildung
    {
        public int vert_key_vert { get; set; }

        public int vert_vert { get; set; }

        public string vert_bez { get; set; }

        public string vert_filialen { get; set; }

        public ElementStatus Status { get; set; }
    }
}
