/*
 * Result of creating label print jobs; the booking error is its only member.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDruckjobsEtiketten : IBuchungsergebnis
    {
    }
}
