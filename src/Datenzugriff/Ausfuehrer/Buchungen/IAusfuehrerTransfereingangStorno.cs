/*
 * Has the same shape for the Transfereingang storno types: ISpAusfuehrer plus a parameterless
 * FuehreAbschlussarbeitenAus.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerTransfereingangStorno : ISpAusfuehrer<IBuchungsparameterTransfereingangStorno, BuchungsergebnisTranfereingangStorno>
    {
        #region Methoden

        void FuehreAbschlussarbeitenAus();

        #endregion Methoden
    }
}
