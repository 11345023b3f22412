/*
 * Result of cancelling a transfer receipt; carries only the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisTranfereingangStorno : IBuchungsergebnis
    {
    }
}
