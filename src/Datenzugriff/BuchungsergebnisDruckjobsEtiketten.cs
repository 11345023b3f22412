/*
 * Result of the dbo.Sp_etikett_job executor, holding only a FehlerObjekt in Buchungsfehler.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BuchungsergebnisDruckjobsEtiketten : IBuchungsergebnisDruckjobsEtiketten
    {
        public FehlerObjekt Buchungsfehler { get; set; }
    }
}
