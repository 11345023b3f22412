/*
 * Searches inventory cut-off entries in dbo.inst for one Mandant, limited to a minimum status, and
 * maps each row to an InventurStichtagSuche with its two dates and key.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class InventurStichtagSucheAdapter : IIAbbildungSucheAdapter
    {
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
            // Besides @Mandant and @SuchText, a @Filter value is needed as the lowest accepted
            // inst_status. LIKE on the two date columns compares against SQL Server's text form of
            // the dates. SELECT * returns all columns, but only three are read.
            return @"SELECT TOP {0} * FROM dbo.inst WHERE inst_mandant = @Mandant AND inst_status >= @Filter AND (inst_stichtag LIKE @SuchText OR inst_anlagedatum LIKE @SuchText) ORDER BY inst_stichtag, inst_anlagedatum";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new InventurStichtagSuche();
            element.inst_stichtag = this.AbfragenAusfuehrer.ErmittleWert<System.DateTime>(datensatz, "inst_stichtag");
            element.inst_anlagedatum = this.AbfragenAusfuehrer.ErmittleWert<System.DateTime>(datensatz, "inst_anlagedatum");
            element.inst_key_inst = this.AbfragenAusfuehrer.ErmittleWert<int>(datensatz, "inst_key_inst");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
