/*
 * Stored-procedure runner for distribution, with its own parameter and result types.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerteilung : ISpAusfuehrer<IBuchungsparameterVerteilung, BuchungsergebnisVerteilung>
    {
    }
}
