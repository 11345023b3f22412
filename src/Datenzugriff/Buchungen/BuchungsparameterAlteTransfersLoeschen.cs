/*
 * Parameter class that implements its interface but declares no members.
 */
namespace ElvoNex.Datenzugriff.Buchungen
{
    public class BuchungsparameterAlteTransfersLoeschen : IBuchungsparameterAlteTransfersLoeschen
    {
        #region IBuchungsparameterAlteTransfersLoeschen Members
        #endregion
    }
}
