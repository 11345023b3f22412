/*
 * Backs a currency search: the query matches @SuchText against currency code or description within
 * one client, and ErzeugeDatenObjektAus copies both selected columns into a WaerSuche.
 */
using System.Data;


namespace ElvoNex.Datenzugriff
{
	public class WaerSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// Only the two columns that the mapper reads are fetched; {0} takes the TOP row count
			// and @Mandant, @SuchText are parameters.
			return @"SELECT TOP {0} waer_waer, waer_bez 
                     FROM dbo.waer 
                    WHERE waer_mandant = @Mandant 
                      AND (waer_waer LIKE @SuchText
                       OR waer_bez LIKE @SuchText)
                    ORDER BY waer_waer";
		}

		public GlobaleDefinitionen.IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var waer = new GlobaleDefinitionen.WaerSuche {
				waer_waer = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "waer_waer"),
				waer_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "waer_bez")
			};

			return waer;
		}

		#endregion
	}
}
