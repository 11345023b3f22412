/*
 * Builds a tenant-scoped search over dbo.kond that matches code or description, and maps each row
 * to a KondSuche that also carries the rebate value.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class KondSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * returns every column of dbo.kond, but the mapper reads only key, code,
            // description and kond_rabatt by name. Those four column names must therefore stay
            // present in the table for the mapping to work.
            return @"SELECT TOP {0} * FROM dbo.kond WHERE kond_mandant = @Mandant AND (kond_kond LIKE @SuchText OR kond_bez LIKE @SuchText) ORDER BY kond_kond, kond_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new KondSuche();

            s.kond_key_kond = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "kond_key_kond");
            s.kond_kond = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "kond_kond");
            s.kond_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "kond_bez");
            s.kond_rabatt = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "kond_rabatt");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
