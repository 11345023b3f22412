/*
 * Result of a return selection; adds no members beyond the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisAuswahlRuecknahme : IBuchungsergebnis
    {
    }
}
