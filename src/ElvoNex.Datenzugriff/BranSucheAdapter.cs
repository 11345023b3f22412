/*
 * Supplies the search SQL and row conversion for the bran table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class BranSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // {0} receives the TOP count from the mapper; the search text matches either the code
            // or the description.
            return "SELECT TOP {0} * FROM dbo.bran WHERE bran_mandant = @Mandant AND (bran_branche LIKE @SuchText OR bran_bez LIKE @SuchText) ORDER BY bran_branche, bran_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new BranSuche();
            _element.bran_branche = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "bran_branche");
            _element.bran_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "bran_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
