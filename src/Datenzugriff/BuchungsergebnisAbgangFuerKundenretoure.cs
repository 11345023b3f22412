/*
 * Result of the AbgangFuerKundenretoure booking; it carries only a FehlerObjekt in Buchungsfehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisAbgangFuerKundenretoure : IBuchungsergebnisAbgangFuerKundenretoure
    {
        #region IBuchungsergebnisAbgangFuerKundenretoure Members

        public FehlerObjekt Buchungsfehler { get; set; }

        #endregion
    }
}
