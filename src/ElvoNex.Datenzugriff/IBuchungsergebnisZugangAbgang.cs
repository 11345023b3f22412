/*
 * Result of an addition or removal booking; only the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisZugangAbgang : IBuchungsergebnis
    {
    }
}
