using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Das Ergebnis einer Buchung: die Fehler, die beim Buchen aufgetreten sind.
    /// </summary>
    public interface IBuchungsergebnis
    {
        FehlerObjekt Buchungsfehler { get; set; }
    }
}
