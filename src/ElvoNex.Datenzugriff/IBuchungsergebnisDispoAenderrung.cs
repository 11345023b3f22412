/*
 * Result of a disposition change, carrying nothing but the inherited booking error object.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDispoAenderrung : IBuchungsergebnis
    {
    }
}
