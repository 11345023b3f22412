/*
 * Result of an AuswahlRuecknahme booking, carrying only the collected booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisAuswahlRuecknahme : IBuchungsergebnisAuswahlRuecknahme
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
