/*
 * Builds a tenant-scoped search over dbo.guta that matches number or description, and maps each
 * row to a GutaSuche through an object initializer.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class GutaSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Results are sorted by guta_nummer alone. The mapper reads guta_Bez with the same
            // capitalization as it is selected here.
            return @"SELECT TOP {0} guta_key_guta, guta_nummer, guta_Bez FROM dbo.guta WHERE guta_mandant = @Mandant  AND (guta_nummer LIKE @SuchText OR guta_Bez LIKE @SuchText) ORDER BY guta_nummer";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new GutaSuche()
            {
                guta_key_guta = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "guta_key_guta"),
                guta_nummer = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "guta_nummer"),
                guta_Bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "guta_Bez")
            };
        }
    }
}
