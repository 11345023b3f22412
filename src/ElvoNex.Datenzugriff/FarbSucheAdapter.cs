/*
 * Supplies the search SQL and row conversion for the farb table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FarbSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // When arau has rows for element 1, colours whose trimmed code is shorter than the
            // largest arau_spalte for that element are left out; with a maximum of 3, code "12" is
            // dropped and "123" kept. Otherwise the plain search runs, and both branches use the
            // same TOP {0}.
            return @"
IF EXISTS (SELECT * FROM dbo.arau WHERE arau_element = 1)
SELECT TOP {0} * 
  FROM dbo.farb 
 WHERE farb_mandant = @Mandant
   AND LEN(RTRIM(LTRIM(farb_farbe))) >= (SELECT MAX(arau_spalte) FROM dbo.arau WHERE arau_element = 1)
   AND (farb_farbe LIKE @SuchText OR farb_bez LIKE @SuchText) 
ORDER BY farb_farbe, farb_bez
ELSE
SELECT TOP {0} * 
  FROM dbo.farb
 WHERE farb_mandant = @Mandant
   AND (farb_farbe LIKE @SuchText OR farb_bez LIKE @SuchText) 
ORDER BY farb_farbe, farb_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new FarbSuche();
            _element.farb_farbe = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "farb_farbe");
            _element.farb_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "farb_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
