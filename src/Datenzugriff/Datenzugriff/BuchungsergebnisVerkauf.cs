/*
 * Result of a Verkauf booking: the collected errors plus the booked IBuchungVerkauf.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisVerkauf : IBuchungsergebnisVerkauf

    {
        public FehlerObjekt Buchungsfehler { get; set; }
        public IBuchungVerkauf Buchung { get; set; }
    }
}
