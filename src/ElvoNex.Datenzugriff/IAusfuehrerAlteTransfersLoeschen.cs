/*
 * Binds ISpAusfuehrer to the AlteTransfersLoeschen parameters and the plain Buchungsergebnis.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerAlteTransfersLoeschen : ISpAusfuehrer<IBuchungsparameterAlteTransfersLoeschen, Buchungsergebnis>
    {
    }
}
