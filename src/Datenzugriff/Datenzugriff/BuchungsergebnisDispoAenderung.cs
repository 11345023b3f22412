/*
 * Result of a DispoAenderung booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDispoAenderung : IBuchungsergebnisDispoAenderrung
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
