/*
 * Searches the country table dbo.liso by name or three-letter code and maps each row to a
 * LisoSuche holding name, both ISO codes and an EU flag.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class LandIsoSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // No tenant filter is applied here. The two-letter code is not searched; it is only
            // returned and used as the second sort key after the country name.
            return @"
SELECT TOP {0} liso_land_bez, liso_iso_code_2, liso_iso_code_3, liso_EU 
FROM dbo.liso 
WHERE (liso_land_bez LIKE @SuchText OR liso_iso_code_3 LIKE @SuchText) 
ORDER BY liso_land_bez, liso_iso_code_2";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new LisoSuche();

            s.liso_land_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "liso_land_bez");
            s.liso_iso_code_2 = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "liso_iso_code_2");
            s.liso_iso_code_3 = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "liso_iso_code_3");
            // The column name must match the SELECT's capitalization, liso_EU. Its value is read
            // as a bool into liso_eu.
            s.liso_eu = AbfragenAusfuehrer.ErmittleWert<bool>(datensatz, "liso_EU");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
