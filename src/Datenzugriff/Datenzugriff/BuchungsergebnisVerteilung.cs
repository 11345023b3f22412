/*
 * Filled by AusfuehrerVerteilungBasis, typed as IBuchungsergebnisFilialverschiebung, and holding
 * only errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisVerteilung : IBuchungsergebnisFilialverschiebung
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
