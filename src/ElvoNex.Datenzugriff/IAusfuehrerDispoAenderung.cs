/*
 * Binds ISpAusfuehrer to the DispoAenderung parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoAenderung : ISpAusfuehrer<IBuchungsparameterDispoAenderung, BuchungsergebnisDispoAenderung>
    {
    }
}
