/*
 * Result of a removal for a customer return; only the inherited error object.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisAbgangFuerKundenretoure : IBuchungsergebnis
    {
    }
}
