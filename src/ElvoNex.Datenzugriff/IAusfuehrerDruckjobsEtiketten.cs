/*
 * Binds ISpAusfuehrer to the DruckjobsEtiketten parameter and result types and adds no members.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerDruckjobsEtiketten : ISpAusfuehrer<IBuchungsparameterDruckjobsEtiketten, BuchungsergebnisDruckjobsEtiketten>
    {
    }
}
