/*
 * Searches dbo.edem by description or number for one Mandant. An optional SQL fragment in _Filter
 * is spliced in after the Mandant test, which lets derived adapters narrow the search without
 * repeating the query. Each result row becomes an EdemSuche marked unchanged.
 */
using System.Data;
using GlobaleDefinitionen;
using IAbbildung = GlobaleDefinitionen.IAbbildung;

namespace ElvoNex.Datenzugriff
{
    public class EdemSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Felder

        protected string _Filter = null;

        #endregion

        #region Eigenschaften

        public IAbfragenAusfuehrer AbfragenAusfuehrer
        {
            get;
            set;
        }

        #endregion

        #region IIAbbildungSucheAdapter-Member

        public string SqlSelectSuchergebnis()
        {
            string sql =  @"SELECT TOP {0} edem_bez, edem_edem FROM dbo.edem WHERE edem_mandant = @Mandant<<FilterPlatzhalter>> AND (edem_bez LIKE @SuchText OR edem_edem LIKE @SuchText) ORDER BY edem_edem";
            // With _Filter " AND edem_ExpImp = 1" the WHERE clause becomes "edem_mandant =
            // @Mandant AND edem_ExpImp = 1 AND (...)". With null, the placeholder is simply
            // removed.
            return sql.Replace("<<FilterPlatzhalter>>", _Filter ?? string.Empty);
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new EdemSuche();
            element.edem_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "edem_bez");
            element.edem_edem = this.AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "edem_edem");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
