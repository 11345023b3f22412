/*
 * Result of a LoeseRechnungszuordnungenAuf booking; Buchungsfehler holds the collected booking
 * errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisLoeseRechnungszuordnungenAuf : IBuchungsergebnisLoeseRechnungszuordnungenAuf
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
