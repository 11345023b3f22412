/*
 * Binds ISpAusfuehrer to the KundenUmbuchen parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerKundenUmbuchen : ISpAusfuehrer<IBuchungsparameterKundenUmbuchen, BuchungsergebnisKundenUmbuchen>
    {
    }
}
