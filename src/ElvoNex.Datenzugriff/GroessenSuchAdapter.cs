/*
 * Supplies the search SQL and row conversion for sizes in the grps table, producing GrpsSuche
 * elements for the generic search mapper.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GroessenSuchAdapter : IIAbbildungSucheAdapter
    {
        #region Implementation of IIAbbildungSucheAdapter

        public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

        public string SqlSelectSuchergebnis()
        {
            // The search text must have the form group, then <#>, then a size prefix. For example,
            // "A12<#>4" finds rows with grps_gg 'A12' and a grps_groesse starting with '4'.
            // Without the marker the query returns an empty result, and at most 10 characters
            // after the marker are used.
            return @"
IF PATINDEX ('%<#>%', @SuchText) = 0
    SELECT * FROM dbo.grps WHERE 1 = 0
ELSE
    SELECT TOP {0} * 
      FROM dbo.grps 
     WHERE grps_gg = SUBSTRING(@SuchText, 1, PATINDEX ('%<#>%', @SuchText) - 1) 
        AND grps_groesse like SUBSTRING(@SuchText, PATINDEX ('%<#>%', @SuchText) + 3,10) + '%'
    ORDER BY grps_pos_ref ";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            // The position is read as byte and the size as string.
            var _element = new GrpsSuche();
            _element.grps_pos_ref = AbfragenAusfuehrer.ErmittleWert<byte>(datensatz, "grps_pos_ref");
            _element.grps_groesse = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "grps_groesse");
            _element.Status = ElementStatus.Nichts;
            return _element;
        }

        #endregion
    }
}
