/*
 * Provides the search over dbo.anla. SqlSelectSuchergebnis hands out a query template, and
 * ErzeugeDatenObjektAus turns each result row into an AnlaSuche marked unchanged, reading every
 * column through AbfragenAusfuehrer.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AnlaSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Eigenschaften

        /// <summary>
        /// Must be assigned before ErzeugeDatenObjektAus runs, since every column value is read
        /// through it.
        /// </summary>
        public IAbfragenAusfuehrer AbfragenAusfuehrer
        {
            get;
            set;
        }

        #endregion



        #region IIAbbildungSucheAdapter-Member

        public string SqlSelectSuchergebnis()
        {
            // {0} takes the TOP row limit, and @Mandant and @SuchText must be bound. @SuchText
            // needs its own wildcards: "12%" finds anla_anla "123", while plain "12" matches only
            // equal text.
            return @"
SELECT TOP {0} anla_key_anla, anla_anla, anla_bez 
FROM dbo.anla 
WHERE anla_mandant = @Mandant
  AND (anla_anla LIKE @SuchText OR anla_bez LIKE @SuchText) 
ORDER BY anla_anla, anla_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new AnlaSuche();
            element.anla_key_anla = this.AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "anla_key_anla");
            element.anla_anla = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "anla_anla");
            element.anla_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "anla_bez");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
