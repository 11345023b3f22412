/*
 * Result type for the bkor update, carrying only Buchungsfehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class BuchungsergebnisUpdateBkorAuswertungsdaten : IBuchungsergebnisUpdateBkorAuswertungsdaten
	{
		public FehlerObjekt Buchungsfehler { get; set; }
	}
}
