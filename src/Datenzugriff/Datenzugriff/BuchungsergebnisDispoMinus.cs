/*
 * Result of a DispoMinus booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDispoMinus : IBuchungsergebnisDispoMinus
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
