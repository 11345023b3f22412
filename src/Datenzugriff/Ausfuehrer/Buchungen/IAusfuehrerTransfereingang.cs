/*
 * Extends ISpAusfuehrer for the Transfereingang types and adds a parameterless
 * FuehreAbschlussarbeitenAus.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerTransfereingang : ISpAusfuehrer<IBuchungsparameterTransfereingang, BuchungsergebnisTranfereingang>
    {
        #region Methoden

        void FuehreAbschlussarbeitenAus();

        #endregion Methoden
    }
}
