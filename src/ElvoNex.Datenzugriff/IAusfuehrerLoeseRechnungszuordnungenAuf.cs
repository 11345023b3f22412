/*
 * Binds ISpAusfuehrer to the LoeseRechnungszuordnungenAuf parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerLoeseRechnungszuordnungenAuf : ISpAusfuehrer<IBuchungsparameterLoeseRechnungszuordnungenAuf, BuchungsergebnisLoeseRechnungszuordnungenAuf>
    {
    }
}
