/*
 * Provides the search over dbo.brei. The SQL template returns key, code and description of one
 * Mandant, and ErzeugeDatenObjektAus turns each row into a BreiSuche marked unchanged.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BreiSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Eigenschaften

        /// <summary>
        /// Must be set before any row is mapped, because ErzeugeDatenObjektAus reads all three
        /// columns through it.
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
            // {0} is the TOP row limit. A row matches when brei_brei or brei_bez fits the
            // @SuchText pattern, e.g. "%Rot%" matches a description containing "Rot".
            return @"
SELECT TOP {0} brei_key_brei, brei_brei, brei_bez 
FROM dbo.brei 
WHERE brei_mandant = @Mandant
  AND (brei_brei LIKE @SuchText OR brei_bez LIKE @SuchText) 
ORDER BY brei_brei, brei_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new BreiSuche();
            element.brei_key_brei = this.AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "brei_key_brei");
            element.brei_brei = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "brei_brei");
            element.brei_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "brei_bez");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
