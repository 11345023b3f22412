/*
 * Result of cancelling a goods receipt; carries nothing but the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisWareneingangStorno : IBuchungsergebnis
    {
    }
}
