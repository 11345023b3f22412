/*
 * Result of the dbo.CreateArtikelEtiketten executor, holding only a FehlerObjekt in
 * Buchungsfehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDruckjobsEtikettenBestand : IBuchungsergebnisDruckjobsEtikettenBestand
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
