/*
 * Result of a branch transfer booking; adds no members beyond the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisFilialverschiebung : IBuchungsergebnis
    {
    }
}
