/*
 * Result of an UebernehmeRechnungspreise booking; Buchungsfehler holds the collected booking
 * errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisUebernehmeRechnungspreise : IBuchungsergebnisUebernehmeRechnungspreise
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
