/*
 * Binds ISpAusfuehrer to the Verkauf parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerkauf : ISpAusfuehrer<IBuchungsparameterVerkauf, BuchungsergebnisVerkauf>
    {
    }
}
