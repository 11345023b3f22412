/*
 * Binds ISpAusfuehrer to the AuswahlRuecknahme parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerAuswahlRuecknahme : ISpAusfuehrer<IBuchungsparameterAuswahlRuecknahme, BuchungsergebnisAuswahlRuecknahme>
    {
    }
}
