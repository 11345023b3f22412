/*
 * Result of updating Bkor evaluation data; carries nothing beyond the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisUpdateBkorAuswertungsdaten : IBuchungsergebnis
    {
    }
}
