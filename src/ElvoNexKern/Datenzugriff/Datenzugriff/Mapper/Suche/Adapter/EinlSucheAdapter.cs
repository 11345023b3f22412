/*
 * Supplies the SQL text for a tenant-scoped search over dbo.einl and turns each result row into an
 * EinlSuche holding key, code and description.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class EinlSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The search text is matched against both code and description. {0} is a
            // composite-format placeholder that must be filled before this is valid SQL; for
            // example, 50 gives TOP 50.
            return @"
SELECT TOP {0} einl_key_einl, einl_einl, einl_bez 
FROM dbo.einl 
WHERE einl_mandant = @Mandant
  AND (einl_einl LIKE @SuchText OR einl_bez LIKE @SuchText) 
ORDER BY einl_einl, einl_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new EinlSuche();

            s.einl_key_einl = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "einl_key_einl");
            s.einl_einl = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "einl_einl");
            s.einl_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "einl_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
