/*
 * Result of taking over invoice prices; the booking error is its only content.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisUebernehmeRechnungspreise : IBuchungsergebnis
    {
    }
}
