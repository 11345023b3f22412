/*
 * Result of a disposition plus booking; adds nothing to the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDispoPlus : IBuchungsergebnis
    {
    }
}
