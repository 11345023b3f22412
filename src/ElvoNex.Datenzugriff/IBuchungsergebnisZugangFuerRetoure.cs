/*
 * Result of an addition for a return; the booking error is its only member.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisZugangFuerRetoure : IBuchungsergebnis
    {
    }
}
