/*
 * Backs a language search: the query matches @SuchText against language code or description within
 * one client, and ErzeugeDatenObjektAus copies both selected columns into a SpraSuche.
 */
using System.Data;


namespace ElvoNex.Datenzugriff
{
	public class SpraSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// Only the two columns that the mapper reads are fetched; {0} takes the TOP row count,
			// and results are ordered by code only.
			return @"SELECT TOP {0} spra_spr, spra_bez 
                     FROM dbo.spra 
                    WHERE spra_mandant = @Mandant 
                      AND (spra_spr LIKE @SuchText
                       OR spra_bez LIKE @SuchText)
                    ORDER BY spra_spr";
		}

		public GlobaleDefinitionen.IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var waer = new GlobaleDefinitionen.SpraSuche {
				spra_spr = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "spra_spr"),
				spra_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "spra_bez")
			};

			return waer;
		}

		#endregion
	}
}
