/*
 * Binds ISpAusfuehrer to the DispoPlus parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoPlus : ISpAusfuehrer<IBuchungsparameterDispoPlus, BuchungsergebnisDispoPlus>
    {
    }
}
