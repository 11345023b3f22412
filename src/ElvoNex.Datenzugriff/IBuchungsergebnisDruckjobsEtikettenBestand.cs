/*
 * Result of creating label print jobs for stock; only the inherited error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDruckjobsEtikettenBestand : IBuchungsergebnis
    {
    }
}
