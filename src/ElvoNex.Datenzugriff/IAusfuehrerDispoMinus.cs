/*
 * Binds ISpAusfuehrer to the DispoMinus parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoMinus : ISpAusfuehrer<IBuchungsparameterDispoMinus, BuchungsergebnisDispoMinus>
    {
    }
}
