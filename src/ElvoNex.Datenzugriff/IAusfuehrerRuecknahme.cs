/*
 * Binds ISpAusfuehrer to the Ruecknahme parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerRuecknahme : ISpAusfuehrer<IBuchungsparameterRuecknahme, BuchungsergebnisRuecknahme>
    {
    }
}
