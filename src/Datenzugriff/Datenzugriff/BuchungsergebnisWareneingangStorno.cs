/*
 * Result of a Wareneingang Storno booking: the collected booking errors plus the booked
 * IBuchungWareneingangStorno record.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Buchungen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisWareneingangStorno : IBuchungsergebnisWareneingangStorno
    {
        public FehlerObjekt Buchungsfehler { get; set; }
        public IBuchungWareneingangStorno Buchung { get; set; }
    }
}
