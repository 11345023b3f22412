/*
 * Result of a DispoVerteilung booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDispoVerteilung : IBuchungsergebnisDispoVerteilung
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
