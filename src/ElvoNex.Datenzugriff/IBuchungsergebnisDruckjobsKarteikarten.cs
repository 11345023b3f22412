/*
 * Result of creating index card print jobs; only the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDruckjobsKarteikarten : IBuchungsergebnis
    {
    }
}
