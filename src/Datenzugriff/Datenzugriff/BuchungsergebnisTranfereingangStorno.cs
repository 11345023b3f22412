/*
 * Result of a TranfereingangStorno booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisTranfereingangStorno : IBuchungsergebnisTranfereingangStorno
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
