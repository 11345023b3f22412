/*
 * Extends ISpAusfuehrer for the Filialverschiebung parameter and result types with one extra
 * method, FuehreAbschlussarbeitenAus.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerFilialverschiebung : ISpAusfuehrer<IBuchungsparameterFilialverschiebung, BuchungsergebnisFilialverschiebung>
    {
        #region Methoden

        void FuehreAbschlussarbeitenAus();

        #endregion Methoden
    }
}
