/*
 * Binds ISpAusfuehrer to the UebernehmeRechnungspreise parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerUebernehmeRechnungspreise : ISpAusfuehrer<IBuchungsparameterUebernehmeRechnungspreise, BuchungsergebnisUebernehmeRechnungspreise>
    {
    }
}
