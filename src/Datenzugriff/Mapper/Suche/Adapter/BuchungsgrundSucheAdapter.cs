/*
 * Searches dbo.bugr by reason code or description for one Mandant and maps each hit to a
 * BuchungsgrundSuche holding the two returned columns.
 */
using System.Data;
using GlobaleDefinitionen;
namespace ElvoNex.Datenzugriff
{
    public class BuchungsgrundSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // No key column is selected, so each result carries only bugr_bez and bugr_grund,
            // sorted by description; {0} is the row limit.
            return "SELECT TOP {0} bugr_bez, bugr_grund FROM dbo.bugr WHERE bugr_mandant = @Mandant AND (bugr_grund LIKE @SuchText OR  bugr_bez LIKE @SuchText) ORDER BY bugr_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new BuchungsgrundSuche
                       {
                           bugr_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "bugr_bez"),
                           bugr_grund = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "bugr_grund")
                       };
        }
    }
}
