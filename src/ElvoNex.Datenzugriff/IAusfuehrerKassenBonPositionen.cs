/*
 * Binds ISpAusfuehrer to the KassenBonPositionen parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerKassenBonPositionen : ISpAusfuehrer<IBuchungsparameterKassenBonPositionen, BuchungsergebnisKassenBonPositionen>
    {
    }
}
