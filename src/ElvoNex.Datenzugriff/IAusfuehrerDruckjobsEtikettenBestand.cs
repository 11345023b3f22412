/*
 * Binds ISpAusfuehrer to the DruckjobsEtikettenBestand parameter and result types and adds no
 * members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsEtikettenBestand : ISpAusfuehrer<IBuchungsparameterDruckjobsEtikettenBestand, BuchungsergebnisDruckjobsEtikettenBestand>
    {
    }
}
