/*
 * Backs a search over dbo.trmk: the SQL template limits results to one client and matches
 * @SuchText against trademark or description, and ErzeugeDatenObjektAus maps each row to a
 * TrmkSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class TrmkSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} takes the TOP row count; @Mandant and @SuchText are bound as parameters.
			return @"SELECT TOP {0} * 
                     FROM dbo.trmk 
                    WHERE trmk_mandant = @Mandant 
                      AND (trmk_trademark LIKE @SuchText OR trmk_bez LIKE @SuchText)
                    ORDER BY trmk_trademark, trmk_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// The column names passed here are written with capitals, unlike the lower-case names
			// in the query.
			var trmk = new TrmkSuche {
				trmk_trademark = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "trmk_Trademark"),
				trmk_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "trmk_Bez")
			};

		    // Mapped rows start as unchanged.
		    trmk.Status = ElementStatus.Unveraendert;
			return trmk;
		}

		#endregion
	}
}
