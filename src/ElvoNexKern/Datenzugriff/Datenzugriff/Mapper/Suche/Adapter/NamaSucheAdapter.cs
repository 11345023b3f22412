/*
 * Builds a tenant-scoped search over dbo.nama that matches code or description, and maps each
 * result row to a NamaSuche holding key, code and description.
 */
using System.Data;
using ElvoNex.Tools;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class NamaSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // All columns are selected, yet the mapper reads only key, code and description by
            // name. Ties in the code are ordered by description.
            return @"SELECT TOP {0} * FROM dbo.nama WHERE nama_mandant = @Mandant AND (nama_nama LIKE @SuchText OR nama_bez LIKE @SuchText) ORDER BY nama_nama, nama_bez";
        }


        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new NamaSuche();

            s.nama_key_nama = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "nama_key_nama");
            s.nama_nama = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "nama_nama");
            s.nama_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "nama_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
