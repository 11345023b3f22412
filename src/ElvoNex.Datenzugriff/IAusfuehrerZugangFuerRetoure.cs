/*
 * Runner for stock additions that stem from returns, executed as a stored procedure.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerZugangFuerRetoure : ISpAusfuehrer<IBuchungsparameterZugangFuerRetoure, BuchungsergebnisZugangFuerRetoure>
    {
    }
}
