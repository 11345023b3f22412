/*
 * Result of the return receipt booking: the return keys reported back plus the booking error.
 */
using System.Collections.Generic;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisZugangFuerRetoure : IBuchungsergebnisZugangFuerRetoure
    {
        public IList<int> RetoureKeys { get; set; } 
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
