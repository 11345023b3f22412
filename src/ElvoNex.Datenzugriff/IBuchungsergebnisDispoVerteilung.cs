/*
 * Result of a disposition distribution; holds only the inherited booking error object.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDispoVerteilung : IBuchungsergebnis
    {
    }
}
