/*
 * Builds a tenant-scoped search over dbo.napl that matches code or description, and maps each
 * result row to a NaplSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaplSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * fetches every column, but only the three read by name in the mapper are
            // used. Rows with equal codes are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.napl WHERE napl_mandant = @Mandant AND (napl_napl LIKE @SuchText OR napl_bez LIKE @SuchText) ORDER BY napl_napl, napl_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new NaplSuche();

            s.napl_key_napl = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "napl_key_napl");
            s.napl_napl = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "napl_napl");
            s.napl_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "napl_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
