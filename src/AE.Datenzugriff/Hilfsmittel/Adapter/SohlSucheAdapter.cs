/*
 * Backs a search over dbo.sohl: the SQL template limits results to one client and matches
 * @SuchText against code or description, and ErzeugeDatenObjektAus turns each returned row into a
 * SohlSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class SohlSucheAdapter : IIAbbildungSucheAdapter
	{

		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} is filled with the TOP row count before execution; @Mandant and @SuchText come
			// as parameters, and the results are sorted by code, then description.
			return 
                @"SELECT TOP {0} * 
                    FROM dbo.sohl 
                   WHERE sohl_mandant = @Mandant 
                     AND (sohl_sohle LIKE @SuchText OR sohl_bez LIKE @SuchText)
                   ORDER BY sohl_sohle, sohl_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var sohl = new SohlSuche {
				sohl_sohle = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "sohl_sohle"),
				sohl_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "sohl_bez")
			};

		    // Mapped rows start as unchanged.
		    sohl.Status = ElementStatus.Unveraendert;
			return sohl;
		}

		#endregion
	}
}
