/*
 * Builds a tenant-scoped search over dbo.stkz that matches code or description, and maps each
 * result row to a StkzSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class StkzSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // All columns are selected, yet the mapper reads only key, code and description by
            // name. Ties in the code are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.stkz WHERE stkz_mandant = @Mandant AND (stkz_stkz LIKE @SuchText OR stkz_bez LIKE @SuchText) ORDER BY stkz_stkz, stkz_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new StkzSuche();

            s.stkz_key_stkz = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "stkz_key_stkz");
            s.stkz_stkz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "stkz_stkz");
            s.stkz_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "stkz_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
