/*
 * Backs a search over dbo.matr: the SQL template limits results to one client and matches
 * @SuchText against code or description, and ErzeugeDatenObjektAus copies two columns of each row
 * into a MatrSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class MatrSucheAdapter : IIAbbildungSucheAdapter
	{

		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} is left for the caller to fill with the TOP row count; @Mandant and @SuchText
			// are bound as SQL parameters.
			return @"SELECT TOP {0} * 
                     FROM dbo.matr 
                    WHERE matr_mandant = @Mandant 
                      AND (matr_matr LIKE @SuchText OR matr_bez LIKE @SuchText)
                    ORDER BY matr_matr, matr_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var matr = new MatrSuche {
			    matr_matr = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "matr_matr"),
			    matr_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "matr_bez")
			};

		    // Each mapped row starts as unchanged.
		    matr.Status = ElementStatus.Unveraendert;
			return matr;
		}

		#endregion
	}
}
