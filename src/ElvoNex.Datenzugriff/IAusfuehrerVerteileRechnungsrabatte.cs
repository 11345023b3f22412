/*
 * Runner interface that books invoice discount distribution through a stored procedure.
 */
namespace ElvoNex.Datenzugriff
{
    public interface IAusfuehrerVerteileRechnungsrabatte : ISpAusfuehrer<IBuchungsparameterVerteileRechnungsrabatte, BuchungsergebnisVerteileRechnungsrabatte>
    {
    }
}
