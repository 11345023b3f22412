/*
 * Supplies the SQL text for a tenant-scoped search over dbo.hoch and turns each result row into a
 * HochSuche holding key, code and description.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff
{
    public class HochSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Code and description are both matched against the search text. {0} is a format
            // placeholder for the TOP count and must be replaced, for example with 20, before the
            // text is sent as SQL.
            return @"
SELECT TOP {0} hoch_key_hoch, hoch_hoch, hoch_bez 
FROM dbo.hoch 
WHERE hoch_mandant = @Mandant
  AND (hoch_hoch LIKE @SuchText OR hoch_bez LIKE @SuchText) 
ORDER BY hoch_hoch, hoch_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var s = new HochSuche();

            s.hoch_key_hoch = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "hoch_key_hoch");
            s.hoch_hoch = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "hoch_hoch");
            s.hoch_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "hoch_bez");

            s.Status = ElementStatus.Unveraendert;
            return s;
        }
    }
}
