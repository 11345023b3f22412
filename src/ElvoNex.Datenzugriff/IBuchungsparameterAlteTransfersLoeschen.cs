namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Parameter für das Löschen alter Transfers.
    /// </summary>
    public interface IBuchungsparameterAlteTransfersLoeschen : IBuchungsparameter
    {
    }
}
