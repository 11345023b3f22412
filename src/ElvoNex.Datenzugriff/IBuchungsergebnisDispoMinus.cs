/*
 * Result of a disposition minus booking; adds nothing to the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDispoMinus : IBuchungsergebnis
    {
    }
}
