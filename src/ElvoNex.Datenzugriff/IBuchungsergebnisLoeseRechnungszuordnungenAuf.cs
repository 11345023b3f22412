/*
 * Result of dissolving invoice assignments; carries nothing but the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisLoeseRechnungszuordnungenAuf : IBuchungsergebnis
    {
    }
}
