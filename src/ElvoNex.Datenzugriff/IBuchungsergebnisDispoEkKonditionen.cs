/*
 * Result of a disposition purchase-conditions booking; errors are its only content.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisDispoEkKonditionen : IBuchungsergebnis
    {
    }
}
