/*
 * Result type whose only member is the error object Buchungsfehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class BuchungsergebnisSwrPreislagenAktualisieren : IBuchungsergebnisSwrPreislagenAktualisieren
	{
		public FehlerObjekt Buchungsfehler { get; set; }
	}
}
