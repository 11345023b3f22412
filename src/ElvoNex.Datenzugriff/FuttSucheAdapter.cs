/*
 * Supplies the search SQL and row conversion for the futt table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FuttSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // {0} receives the TOP count from the mapper; the search text matches either the code
            // or the description.
            return "SELECT TOP {0} * FROM dbo.futt WHERE futt_mandant = @Mandant AND (futt_futter LIKE @SuchText OR futt_bez LIKE @SuchText) ORDER BY futt_futter, futt_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new FuttSuche();
            _element.futt_futter = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "futt_futter");
            _element.futt_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "futt_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
