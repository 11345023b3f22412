/*
 * Result of a VerkaufFurnituren booking; Buchungsfehler holds the booking errors.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisVerkaufFurnituren : IBuchungsergebnisVerkaufFurnituren
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
