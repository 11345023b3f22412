/*
 * Result of a Filialverschiebung booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisFilialverschiebung : IBuchungsergebnisFilialverschiebung
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
