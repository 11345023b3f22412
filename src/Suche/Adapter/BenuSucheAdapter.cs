/*
 * Supplies the search SQL and row conversion for the benu table to the generic search mapper,
 * which sets AbfragenAusfuehrer before rows are converted.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class BenuSucheAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The query has no mandant condition; it searches only rows without a deletion date,
            // matching user id or login, sorted by user id.
            return "SELECT TOP {0} benu_userid, benu_login FROM dbo.benu WHERE benu_deldat IS NULL AND (benu_userid LIKE @SuchText OR benu_login LIKE @SuchText) ORDER BY benu_userid";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The user id is read as short, and Status stays at its default.
            return new BenuSuche
                   {
                       benu_userid = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "benu_userid")
                       , benu_login = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "benu_login")
                   };
        }

        #endregion
    }
}
