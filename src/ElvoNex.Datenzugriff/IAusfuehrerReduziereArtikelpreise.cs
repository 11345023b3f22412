/*
 * Binds ISpAusfuehrer to the ReduziereArtikelpreise parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerReduziereArtikelpreise : ISpAusfuehrer<IBuchungsparameterReduziereArtikelpreise, BuchungsergebnisReduziereArtikelpreise>
    {
    }
}
