/*
 * Result of a DruckjobsKarteikarten booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDruckjobsKarteikarten : IBuchungsergebnisDruckjobsKarteikarten
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
