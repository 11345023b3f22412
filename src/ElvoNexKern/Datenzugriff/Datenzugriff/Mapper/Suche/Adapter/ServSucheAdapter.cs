/*
 * Builds a tenant-scoped search over dbo.serv that matches code or description, and maps each
 * result row to a ServSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ServSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * fetches every column, but only the three read by name in the mapper are
            // used. Rows with equal codes are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.serv WHERE serv_mandant = @Mandant AND (serv_serv LIKE @SuchText OR serv_bez LIKE @SuchText) ORDER BY serv_serv, serv_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new ServSuche();

            s.serv_key_serv = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "serv_key_serv");
            s.serv_serv = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "serv_serv");
            s.serv_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "serv_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
