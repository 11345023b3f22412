/*
 * Builds a tenant-scoped search over dbo.naen that matches code or description, and maps each
 * result row to a NaenSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NaenSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // SELECT * fetches every column, but only the three read by name in the mapper are
            // used. Rows with equal codes are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.naen WHERE naen_mandant = @Mandant AND (naen_naen LIKE @SuchText OR naen_bez LIKE @SuchText) ORDER BY naen_naen, naen_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new NaenSuche();

            s.naen_key_naen = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "naen_key_naen");
            s.naen_naen = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "naen_naen");
            s.naen_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "naen_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
