/*
 * Result of a WePreisAenderung booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisWePreisAenderung : IBuchungsergebnisWePreisAenderrung
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
