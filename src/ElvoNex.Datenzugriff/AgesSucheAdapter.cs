/*
 * Supplies the search SQL and row conversion for the Ages table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AgesSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public string SqlSelectSuchergebnis()
        {
            // The search text is matched against the description only, not the code; results are
            // sorted by code.
            return @"
SELECT TOP {0} ages_geschlecht, ages_bez 
  FROM dbo.Ages
 WHERE ages_mandant = @Mandant
   AND (ages_bez LIKE @SuchText)
 ORDER BY ages_geschlecht";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The code is read as int, and Status is left at its default.
            return new AgesSuche
                   {
                       ages_geschlecht = AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "ages_geschlecht")
                       , ages_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "ages_bez")
                   };
        }

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        #endregion
    }
}
