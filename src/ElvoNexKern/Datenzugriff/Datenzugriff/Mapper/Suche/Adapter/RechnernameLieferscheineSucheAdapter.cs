/*
 * Searches the distinct machine names in dbo.dsvr with dsvr_typ 2 for the current tenant, and maps
 * each to a RechnernameLieferscheineSuche that holds only the name.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class RechnernameLieferscheineSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // DISTINCT returns each machine name once even when several dsvr rows share it. Unlike
            // most searches here, the text has no TOP placeholder.
            return @"
SELECT DISTINCT dsvr_rechnername
FROM dbo.dsvr 
WHERE dsvr_mandant = @Mandant
    AND dsvr_rechnername LIKE @SuchText
    AND dsvr_typ = 2 
ORDER BY dsvr_rechnername";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new RechnernameLieferscheineSuche();

            s.dsvr_rechnername = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "dsvr_rechnername");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
