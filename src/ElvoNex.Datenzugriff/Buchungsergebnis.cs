using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    /// <summary>
    /// Das Ergebnis einer Buchung ohne weitere Rückgabewerte.
    /// </summary>
    public class Buchungsergebnis : IBuchungsergebnis
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
