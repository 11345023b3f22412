/*
 * Maps the current row of an evaluation query into a BLUebersicht overview record by reading five
 * named columns as integers. Query execution and row iteration come from AuswertungsMapperBasis,
 * which invokes this override for the row it is positioned on.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend.DatenakzesserThemen;
using GlobaleDefinitionen.Enums;
using GlobaleDefinitionen.Interfaces;

namespace ElvoNex.Datenzugriff
{
	public class BLUebersichtMapper : AuswertungsMapperBasis<BLUebersicht>
	{
		/// <summary>
		/// Supplies a fresh AbfragenAusfuehrer as the query runner and forwards to the full
		/// constructor.
		/// </summary>
		public BLUebersichtMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner) : this(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
		{
		}

		public BLUebersichtMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner) : base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
		{
		}

		protected override BLUebersicht _ErmittleDatenAusDemAktuellenDatensatz()
		{
			var uebersicht = new BLUebersicht
			{
				KeyAgru = _ErmittleWertAus<int>("data_key_agru"),
				Jahr = _ErmittleWertAus<int>("data_jahr"),
				Monat = _ErmittleWertAus<int>("data_monat"),
				Vk = _ErmittleWertAus<int>("data_BLK_U_Menge"),
				We = _ErmittleWertAus<int>("data_BLK_W_Menge")
			};

			return uebersicht;
		}
	}
}
