/*
 * Searches the users in dbo.benu who appear as rvwb_editor, and maps each to a
 * VeroeffentlicherSuche holding the user id and a display name.
 */
using ElvoNex.Tools;
using GlobaleDefinitionen;
using System.Data;

namespace ElvoNex.Datenzugriff.Mapper.Suche.Adapter
{
    public class VeroeffentlicherSucheAdapter : IIAbbildungSucheAdapter
    {
        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The join keeps only users with at least one rvwb row, and DISTINCT collapses their
            // repeats. Users with a benu_deldat value are excluded. The output benu_login is the
            // user's name, or the login when the name is null.
            return @"
SELECT DISTINCT TOP {0} benu_userid AS benu_userid, ISNULL(benu_name, benu_login) AS benu_login 
   FROM dbo.benu
   JOIN dbo.rvwb ON rvwb_editor = benu_userid
   WHERE benu_deldat IS NULL
   AND (benu_userid LIKE @SuchText OR benu_login LIKE @SuchText OR benu_name LIKE @SuchText) 
 ORDER BY benu_userid
";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new VeroeffentlicherSuche()
            {
                benu_userid = AbfragenAusfuehrer.ErmittleWert<short>(datensatz, "benu_userid"),
                benu_login = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "benu_login")
            };
        }
    }
}
