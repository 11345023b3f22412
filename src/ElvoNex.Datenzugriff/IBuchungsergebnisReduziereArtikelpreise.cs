/*
 * Result of reducing article prices; adds nothing beyond the inherited booking error.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IBuchungsergebnisReduziereArtikelpreise : IBuchungsergebnis
    {
    }
}
