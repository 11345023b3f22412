/*
 * Result of a Tranfereingang booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisTranfereingang : IBuchungsergebnisTranfereingang
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
