using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Übersetzt den Fehlercode einer Buchungsprozedur in eine Fehlermeldung.
    /// </summary>
    public interface IErrorCodeUebersetzer
    {
        string Uebersetze(ServerParameter serverParameter, BuchungsrueckgabewertErrorCode rueckgabewert);
    }
}
