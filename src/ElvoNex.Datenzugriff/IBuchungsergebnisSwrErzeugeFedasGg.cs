/*
 * Result of the SwrErzeugeFedasGg booking; carries just the inherited booking error object.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisSwrErzeugeFedasGg : IBuchungsergebnis
    {
    }
}
