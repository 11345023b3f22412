/*
 * Supplies the search SQL and row conversion for the acod table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AcodSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // Only the two mapped columns are selected; the search text matches code or
            // description, and results are sorted by code alone.
            return @"
SELECT TOP {0} acod_aktionscode, acod_bez FROM dbo.acod 
WHERE acod_mandant = @Mandant 
AND (acod_aktionscode LIKE @SuchText OR  acod_bez LIKE @SuchText) 
ORDER BY acod_aktionscode";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The code is read as int rather than string, and Status is left at its default.
            return new AcodSuche
                   {
                       acod_aktionscode = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "acod_aktionscode")
                       , acod_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "acod_bez")
                   };
        }
        #endregion
    }
}
