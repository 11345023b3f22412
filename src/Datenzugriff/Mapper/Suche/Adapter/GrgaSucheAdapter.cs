/*
 * Searches dbo.grga by code or description for one Mandant. Alongside each hit, the query
 * assembles a text of up to five entries from dbo.grps belonging to the same code.
 * ErzeugeDatenObjektAus maps code, description and that computed text into a GrgaSuche marked
 * unchanged.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
    public class GrgaSucheAdapter : IIAbbildungSucheAdapter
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
            // grga_groessen concatenates the trimmed GRPS_DRUCK values at positions MIN, MIN+1 …
            // MIN+4 of GRPS_INT_POS. Each value after the first appears only when the row count
            // exceeds its offset. Positions 4, 5 and 6 holding "S", "M" and "L" give "S M L ",
            // including a trailing space, and a sixth entry is never shown. A missing consecutive
            // position, or no grps rows at all, makes a subquery yield NULL. Under SQL Server's
            // default null concatenation, that turns the whole text NULL.
            return @"
SELECT TOP {0} 
    grga_gg, grga_bez,
    LTRIM(RTRIM((SELECT P1.GRPS_DRUCK FROM DBO.GRPS P1 WHERE P1.GRPS_MANDANT = @MANDANT AND P1.GRPS_GG = GRGA_GG AND P1.GRPS_INT_POS = (SELECT MIN(P0.GRPS_INT_POS) FROM DBO.GRPS P0 WHERE GRPS_MANDANT = @MANDANT AND P0.GRPS_GG = GRGA_GG)))) + ' ' +
     CASE WHEN (SELECT COUNT(*) FROM DBO.GRPS P WHERE P.GRPS_MANDANT = @MANDANT AND P.GRPS_GG = GRGA_GG) > 1 THEN 
		LTRIM(RTRIM((SELECT P2.GRPS_DRUCK FROM DBO.GRPS P2 WHERE P2.GRPS_MANDANT = @MANDANT AND P2.GRPS_GG = GRGA_GG AND P2.GRPS_INT_POS = (SELECT MIN(P0.GRPS_INT_POS) + 1 FROM DBO.GRPS P0 WHERE GRPS_MANDANT = @MANDANT AND P0.GRPS_GG = GRGA_GG)))) + ' ' +
		 CASE WHEN (SELECT COUNT(*) FROM DBO.GRPS P WHERE P.GRPS_MANDANT = @MANDANT AND P.GRPS_GG = GRGA_GG) > 2 THEN 
			LTRIM(RTRIM((SELECT P3.GRPS_DRUCK FROM DBO.GRPS P3 WHERE P3.GRPS_MANDANT = @MANDANT AND P3.GRPS_GG = GRGA_GG AND P3.GRPS_INT_POS = (SELECT MIN(P0.GRPS_INT_POS) + 2 FROM DBO.GRPS P0 WHERE GRPS_MANDANT = @MANDANT AND P0.GRPS_GG = GRGA_GG)))) + ' ' +
			 CASE WHEN (SELECT COUNT(*) FROM DBO.GRPS P WHERE P.GRPS_MANDANT = @MANDANT AND P.GRPS_GG = GRGA_GG) > 3 THEN 
				LTRIM(RTRIM((SELECT P4.GRPS_DRUCK FROM DBO.GRPS P4 WHERE P4.GRPS_MANDANT = @MANDANT AND P4.GRPS_GG = GRGA_GG AND P4.GRPS_INT_POS = (SELECT MIN(P0.GRPS_INT_POS) + 3 FROM DBO.GRPS P0 WHERE GRPS_MANDANT = @MANDANT AND P0.GRPS_GG = GRGA_GG)))) + ' ' +
				 CASE WHEN (SELECT COUNT(*) FROM DBO.GRPS P WHERE P.GRPS_MANDANT = @MANDANT AND P.GRPS_GG = GRGA_GG) > 4 THEN 
					LTRIM(RTRIM((SELECT P5.GRPS_DRUCK FROM DBO.GRPS P5 WHERE P5.GRPS_MANDANT = @MANDANT AND P5.GRPS_GG = GRGA_GG AND P5.GRPS_INT_POS = (SELECT MIN(P0.GRPS_INT_POS) + 4 FROM DBO.GRPS P0 WHERE GRPS_MANDANT = @MANDANT AND P0.GRPS_GG = GRGA_GG)))) 
					ELSE '' 
					END
				ELSE '' 
				END
			ELSE '' 
			END
		ELSE '' 
		END
    AS grga_groessen
  FROM DBO.GRGA 
 WHERE GRGA_MANDANT = @MANDANT
   AND (GRGA_GG LIKE @SUCHTEXT OR GRGA_BEZ LIKE @SUCHTEXT) 
 ORDER BY GRGA_GG, GRGA_BEZ
";
        }

        public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            var element = new GrgaSuche();
            element.grga_gg = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "grga_gg");
            element.grga_bez = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "grga_bez");
            // Filled from the computed alias grga_groessen, not from a stored column.
            element.Groessen = this.AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "grga_groessen");
            element.Status = (ElementStatus.Nicht_geändert);

            return element;
        }

        #endregion
    }
}
