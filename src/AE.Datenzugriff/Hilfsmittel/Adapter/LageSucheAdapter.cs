/*
 * Backs a search over dbo.lage: the SQL template limits results to one client and matches
 * @SuchText against the storage place or the description, and ErzeugeDatenObjektAus turns each
 * returned row into a LageSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class LageSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} is not a SQL parameter; the caller fills it with the row count for TOP, while
			// @Mandant and @SuchText must be bound as parameters.
			return @"SELECT TOP {0} * 
                     FROM dbo.lage 
                    WHERE lage_mandant = @Mandant 
                      AND (lage_lagerplatz LIKE @SuchText OR lage_bez LIKE @SuchText)
                    ORDER BY lage_lagerplatz, lage_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var lage = new LageSuche {
				lage_lagerplatz = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "lage_lagerplatz"),
			    lage_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "lage_bez")
			};

		    // Freshly loaded rows are marked unchanged so they do not count as edits.
		    lage.Status = ElementStatus.Unveraendert;
			return lage;
		}

		#endregion
	}
}
