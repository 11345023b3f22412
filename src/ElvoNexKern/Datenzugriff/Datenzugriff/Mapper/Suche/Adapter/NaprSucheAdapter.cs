/*
 * Builds a tenant-scoped search over dbo.napr that matches code or description, and maps each
 * result row to a NaprSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaprSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // All columns are selected, yet the mapper reads only key, code and description by
            // name. Ties in the code are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.napr WHERE napr_mandant = @Mandant AND (napr_napr LIKE @SuchText OR napr_bez LIKE @SuchText) ORDER BY napr_napr, napr_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new NaprSuche();

            s.napr_key_napr = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "napr_key_napr");
            s.napr_napr = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "napr_napr");
            s.napr_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "napr_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
