/*
 * Builds a tenant-scoped search over dbo.vart that matches code or description, and maps each
 * result row to a VartSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class VartSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * fetches every column, but only the three read by name in the mapper are
            // used. Rows with equal codes are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.vart WHERE vart_mandant = @Mandant AND (vart_vart LIKE @SuchText OR vart_bez LIKE @SuchText) ORDER BY vart_vart, vart_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new VartSuche();

            s.vart_key_vart = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "vart_key_vart");
            s.vart_vart = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vart_vart");
            s.vart_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "vart_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
