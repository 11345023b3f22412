/*
 * Builds a tenant-scoped search over dbo.nave that matches code or description, and maps each
 * result row to a NaveSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaveSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * fetches every column, but only the three read by name in the mapper are
            // used. Rows with equal codes are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.nave WHERE nave_mandant = @Mandant AND (nave_nave LIKE @SuchText OR nave_bez LIKE @SuchText) ORDER BY nave_nave, nave_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new NaveSuche();

            s.nave_key_nave = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "nave_key_nave");
            s.nave_nave = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "nave_nave");
            s.nave_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "nave_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
