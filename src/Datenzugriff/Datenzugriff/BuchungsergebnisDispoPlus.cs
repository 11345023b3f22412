/*
 * Result of a DispoPlus booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDispoPlus : IBuchungsergebnisDispoPlus
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
