using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Führt eine Buchung über eine gespeicherte Prozedur aus.
    /// </summary>
    public interface ISpAusfuehrer<TParameter, TErgebnis>
    {
        TErgebnis Execute(ServerParameter serverParameter, TParameter parameter);
    }
}
