/*
 * Mutable parameter object with two integer keys, KeyKundVon and KeyKundAn, set by callers.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public class BuchungsparameterKundenUmbuchen : IBuchungsparameterKundenUmbuchen
    {
        #region IBuchungsparameterKundenUmbuchen Members

        public int KeyKundVon { get; set; }
        public int KeyKundAn { get; set; }

        #endregion
    }
}
