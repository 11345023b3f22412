/*
 * Result of the invoice discount distribution call, holding only its booking error.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisVerteileRechnungsrabatte : IBuchungsergebnisVerteileRechnungsrabatte
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
