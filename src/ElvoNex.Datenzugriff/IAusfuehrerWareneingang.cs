/*
 * Stored-procedure runner for goods receipt, with its own parameter and result types.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerWareneingang : ISpAusfuehrer<IBuchungsparameterWareneingang, BuchungsergebnisWareneingang>
    {
    }
}
