/*
 * Binds ISpAusfuehrer to the DruckjobsKarteikarten parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsKarteikarten : ISpAusfuehrer<IBuchungsparameterDruckjobsKarteikarten, BuchungsergebnisDruckjobsKarteikarten>
    {
    }
}
