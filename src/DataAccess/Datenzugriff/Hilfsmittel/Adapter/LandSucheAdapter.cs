/*
 * Backs a country search: the query matches @SuchText against code, name or ISO code within one
 * client, and ErzeugeDatenObjektAus copies the four selected columns into a LandSuche.
 */
using System.Data;


namespace ElvoNex.Datenzugriff
{
	public class LandSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// Only the four columns that the mapper reads are selected, so any field added to the
			// mapping must be added here too; {0} takes the TOP row count.
			return @"SELECT TOP {0} land_land, land_bez, land_iso, land_landnr 
                     FROM dbo.land 
                    WHERE land_mandant = @Mandant 
                      AND (land_land LIKE @SuchText
                       OR land_bez LIKE @SuchText
                       OR land_iso LIKE @SuchText)
                    ORDER BY land_land";
		}

		public GlobaleDefinitionen.IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// land_landnr is read as decimal, and unlike the other adapters no Status is set here.
			var waer = new GlobaleDefinitionen.LandSuche {
				land_landnr = AbfragenAusfuehrer.ErmittleWert<decimal>(datensatz, "land_landnr"),
				land_land = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "land_land"),
				land_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "land_bez"),
				land_iso = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "land_iso")
			};

			return waer;
		}

		#endregion
	}
}
