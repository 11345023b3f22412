/*
 * Supplies the search SQL and row conversion for the jzkz table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class JzkzSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The numeric code is converted to VARCHAR so that LIKE can match it as well as the
            // description.
            return "SELECT TOP {0} * FROM dbo.jzkz WHERE jzkz_mandant = @Mandant AND (CONVERT(VARCHAR, jzkz_jzkz) LIKE @SuchText OR jzkz_bez LIKE @SuchText) ORDER BY jzkz_jzkz, jzkz_bez";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new JzkzSuche();
            // The code is read as byte.
            _element.jzkz_jzkz = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "jzkz_jzkz");
            _element.jzkz_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "jzkz_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
