/*
 * Result of a transfer receipt booking; adds no members to the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisTranfereingang : IBuchungsergebnis
    {
    }
}
