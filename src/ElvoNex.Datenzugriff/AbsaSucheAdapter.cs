/*
 * Supplies the search SQL and row conversion for the absa table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class AbsaSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // {0} receives the TOP count from the mapper; the search text matches either the code
            // or the description.
            return "SELECT TOP {0} * FROM dbo.absa WHERE absa_mandant = @Mandant AND (absa_absa LIKE @SuchText OR absa_bez LIKE @SuchText) ORDER BY absa_absa, absa_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new AbsaSuche();
            _element.absa_absa = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "absa_absa");
            _element.absa_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "absa_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
