/*
 * Runner that books the cancellation of a goods receipt through a stored procedure.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerWareneingangStorno : ISpAusfuehrer<IBuchungsparameterWareneingangStorno, BuchungsergebnisWareneingangStorno>
    {
    }
}
