/*
 * Supplies the search SQL and row conversion for the erle table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class ErleSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // {0} receives the TOP count from the mapper; the search text matches either the code
            // or the description.
            return "SELECT TOP {0} * FROM dbo.erle WHERE erle_mandant = @Mandant AND (erle_erlebnis LIKE @SuchText OR erle_bez LIKE @SuchText) ORDER BY erle_erlebnis, erle_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new ErleSuche();
            _element.erle_erlebnis = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "erle_erlebnis");
            _element.erle_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "erle_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
