/*
 * Backs a search over dbo.weit: the SQL template limits results to one client and matches
 * @SuchText against the width code or description, and ErzeugeDatenObjektAus maps each row to a
 * WeitSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class WeitSucheAdapter : IIAbbildungSucheAdapter
	{

		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} takes the TOP row count from the caller; @Mandant and @SuchText are bound as
			// parameters.
			return @"SELECT TOP {0} * 
                     FROM dbo.weit 
                    WHERE weit_mandant = @Mandant 
                      AND (weit_weite LIKE @SuchText OR weit_bez LIKE @SuchText)
                    ORDER BY weit_weite, weit_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var Weit = new WeitSuche {
				weit_weite = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "weit_weite"),
				weit_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "weit_bez")
			};

		    // Mapped rows start as unchanged.
		    Weit.Status = ElementStatus.Unveraendert;
			return Weit;
		}

		#endregion
	}
}
