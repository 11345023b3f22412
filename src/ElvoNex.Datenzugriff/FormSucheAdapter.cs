/*
 * Supplies the search SQL and row conversion for the form table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class FormSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // {0} receives the TOP count from the mapper; the search text matches either the code
            // or the description.
            return "SELECT TOP {0} * FROM dbo.form WHERE form_mandant = @Mandant AND (form_form LIKE @SuchText OR form_bez LIKE @SuchText) ORDER BY form_form, form_bez";
        }

        /// <summary>
        /// Both columns are read through the injected executor, so this needs AbfragenAusfuehrer to
        /// be set.
        /// </summary>
        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var _element = new FormSuche();
            _element.form_form = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "form_form");
            _element.form_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "form_bez");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
