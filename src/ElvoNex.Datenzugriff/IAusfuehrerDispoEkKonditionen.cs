/*
 * Binds ISpAusfuehrer to the DispoEkKonditionen parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDispoEkKonditionen : ISpAusfuehrer<IBuchungsparameterDispoEkKonditionen, BuchungsergebnisDispoEkKonditionen>
    {
    }
}
