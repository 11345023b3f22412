/*
 * Backs a search over dbo.risi: the SQL template limits results to one client and matches
 * @SuchText against the risk code or description, and ErzeugeDatenObjektAus maps each row to a
 * RisiSuche.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class RisiSucheAdapter : IIAbbildungSucheAdapter
	{
		#region Properties
		
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#endregion

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// {0} receives the TOP row count from the caller; with @SuchText such as 'A%', both
			// code and description are matched by prefix.
			return @"SELECT TOP {0} * 
                     FROM dbo.risi 
                    WHERE risi_mandant = @Mandant 
                      AND (risi_risiko LIKE @SuchText OR risi_bez LIKE @SuchText)
                    ORDER BY risi_risiko, risi_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var risi = new RisiSuche {
				risi_risiko = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "risi_risiko"),
				risi_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "risi_bez")
			};

		    // Mapped rows start as unchanged.
		    risi.Status = ElementStatus.Unveraendert;
			return risi;
		}

		#endregion
	}
}
