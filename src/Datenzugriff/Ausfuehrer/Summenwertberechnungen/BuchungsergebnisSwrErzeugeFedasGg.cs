/*
 * Holds the result of the SWR_ErzeugeFedas_GG call, which carries only a FehlerObjekt for the
 * booking error.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisSwrErzeugeFedasGg : IBuchungsergebnisSwrErzeugeFedasGg
    {
        #region Öffentliche Properties

        public FehlerObjekt Buchungsfehler { get; set; }

        #endregion Öffentliche Properties
    }
}
