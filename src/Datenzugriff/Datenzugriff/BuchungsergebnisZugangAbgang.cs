/*
 * Result of a ZugangAbgang booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisZugangAbgang : IBuchungsergebnisZugangAbgang
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
