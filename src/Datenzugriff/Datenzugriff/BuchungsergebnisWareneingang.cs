/*
 * Result of a Wareneingang booking: the collected booking errors plus the booked
 * IBuchungWareneingang record.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisWareneingang : IBuchungsergebnisWareneingang
    {
        public FehlerObjekt Buchungsfehler { get; set; }
        public IBuchungWareneingang Buchung { get; set; }
    }
}
