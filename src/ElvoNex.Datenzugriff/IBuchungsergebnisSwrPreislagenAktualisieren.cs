/*
 * Result of updating price ranges; its only member is the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisSwrPreislagenAktualisieren : IBuchungsergebnis
    {
    }
}
