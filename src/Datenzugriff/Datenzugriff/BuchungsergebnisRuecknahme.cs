/*
 * Result of a Ruecknahme booking: the collected booking errors plus the resulting
 * IBuchungRuecknahme.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisRuecknahme : IBuchungsergebnisRuecknahme
    {
        public FehlerObjekt Buchungsfehler { get; set; }
        public IBuchungRuecknahme Buchung { get; set; }
    }
}
