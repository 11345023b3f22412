/*
 * Binds ISpAusfuehrer to the DispoVerteilung parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoVerteilung : ISpAusfuehrer<IBuchungsparameterDispoVerteilung, BuchungsergebnisDispoVerteilung>
    {
    }
}
