/*
 * Result of a KassenBonPositionen booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisKassenBonPositionen : IBuchungsergebnisKassenBonPositionen
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
