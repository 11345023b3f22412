/*
 * Result of a quantity correction for a stock return; booking error only.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisMengenKorrekturFuerLagerRetoure : IBuchungsergebnis
    {
    }
}
