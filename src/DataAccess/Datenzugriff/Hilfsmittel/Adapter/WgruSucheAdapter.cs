/*
 * Backs a product group search over dbo.wgru within one client, matching @SuchText against group
 * code or description, and maps each row to a WgruSuche marked unchanged.
 */
using System.Data;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{

	public class WgruSucheAdapter : IIAbbildungSucheAdapter
	{
		public IAbfragenAusfuehrer AbfragenAusfuehrer { get; set; }

		#region Public Methods

		public string SqlSelectSuchergebnis()
		{
			// If dbo.arau has rows for element 102, only groups whose trimmed code is at least
			// MAX(arau_spalte) characters long are returned, e.g. with a maximum of 4, '12' is
			// dropped and '1234' kept; otherwise no length filter applies. Both {0} occurrences
			// receive the same row count when the placeholder is formatted.
			return 
@"
IF EXISTS (SELECT * FROM dbo.arau WHERE arau_element = 102)
SELECT TOP {0} * 
  FROM dbo.wgru 
 WHERE wgru_mandant =  @Mandant
   AND LEN(RTRIM(LTRIM(wgru_warengrp))) >= (SELECT MAX(arau_spalte) FROM dbo.arau WHERE arau_element = 102)
   AND (wgru_warengrp LIKE @SuchText OR wgru_bez LIKE @SuchText) 
ORDER BY wgru_warengrp, wgru_bez
ELSE
SELECT TOP {0} * 
  FROM dbo.wgru 
 WHERE wgru_mandant = @Mandant
   AND (wgru_warengrp LIKE @SuchText OR wgru_bez LIKE @SuchText) 
ORDER BY wgru_warengrp, wgru_bez";
		}

		public IAbbildung ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			var wgru = new WgruSuche {
			    wgru_warengrp = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "wgru_warengrp"),
			    wgru_bez = AbfragenAusfuehrer.ErmittleWert<string>(datensatz, "wgru_bez")
			};

		    wgru.Status = ElementStatus.Unveraendert;
			return wgru;
		}
		#endregion
	}
}
