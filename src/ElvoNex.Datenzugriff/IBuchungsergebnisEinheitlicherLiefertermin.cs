/*
 * Result of setting one delivery date for all; carries just the booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisEinheitlicherLiefertermin : IBuchungsergebnis
    {
    }
}
