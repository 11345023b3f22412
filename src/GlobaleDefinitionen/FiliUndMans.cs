/*
 * Combines fili columns with adre_typ in one row object, with fili_key_fili and fili_fili of the
 * same types as in Fili.
 */
namespace GlobaleDefinitionen
{
    /// <summary>
    /// Eine Zeile der Tabelle filiundmans.
    /// </summary>
    public class FiliUndMans : IAbbildung
    {
        public byte fili_mandant { get; set; }

        public int fili_key_fili { get; set; }

        public decimal fili_fili { get; set; }

        public string fili_kurz { get; set; }

        public byte adre_typ { get; set; }

        public ElementStatus Status { get; set; }
    }
}
