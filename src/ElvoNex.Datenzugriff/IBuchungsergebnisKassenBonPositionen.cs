/*
 * Result of a receipt line booking; its only content is the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisKassenBonPositionen : IBuchungsergebnis
    {
    }
}
