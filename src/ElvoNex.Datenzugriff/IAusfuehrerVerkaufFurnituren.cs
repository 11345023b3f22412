/*
 * Binds ISpAusfuehrer to the VerkaufFurnituren parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerkaufFurnituren : ISpAusfuehrer<IBuchungsparameterVerkaufFurnituren, BuchungsergebnisVerkaufFurnituren>
    {
    }
}
