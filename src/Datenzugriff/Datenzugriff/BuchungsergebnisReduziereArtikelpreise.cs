/*
 * Result of a ReduziereArtikelpreise booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisReduziereArtikelpreise : IBuchungsergebnisReduziereArtikelpreise
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
