/*
 * Searches the machine names registered in dsvr for the current tenant, joined with optional
 * aliases from dsvb, and maps each row to a RechnernameEtikettenSuche.
 */
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class RechnernameEtikettenSucheAdapter:IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The left join keeps machines that have no alias, and their dsvb_alias is then null.
            // DISTINCT removes repeats produced by the join. Only rows with dsvr_typ 1 and
            // dsvr_direktdruck 0 qualify, and the text has no TOP placeholder.
            return @"
Select distinct dsvr_rechnername,dsvb_alias 
from dsvr 
left join dsvb on dsvb.dsvb_rechnername = dsvr_rechnername and dsvb_mandant = @mandant
where dsvr_mandant = @mandant
    and (dsvr_rechnername like @suchtext
    or dsvb_alias like @suchtext)
    and dsvr_typ = 1
    and dsvr_direktdruck = 0 
order by dsvr_rechnername";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new RechnernameEtikettenSuche();

            s.dsvr_rechnername = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "dsvr_rechnername");
            s.dsvb_alias = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "dsvb_alias");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
