/*
 * Turns the current record into a BLSortiment. It first loads the stock, sales, goods receipt and
 * open dispo blocks into a BLWerteErmittler, using their column prefixes. It then reads the key
 * and size columns and takes the quantity of each block. No filter is applied, so every record
 * produces an object.
 */
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class BLSortimentMapper : AuswertungsMapperBasis<BLSortiment>
	{
		/// <summary>
		/// Only serves as a holder for the four blocks of the current record between loading and
		/// reading.
		/// </summary>
		private readonly BLWerteErmittler _WerteErmittler;
		private IAuswertungsOptionen _AuswertungsOptionen;

		public BLSortimentMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
			: base(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
		{
			_WerteErmittler = new BLWerteErmittler();
			_AuswertungsOptionen = auswertungsOptionen;
		}

		public BLSortimentMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
			: base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
		{
			_WerteErmittler = new BLWerteErmittler();
			_AuswertungsOptionen = auswertungsOptionen;
		}

		#region Private Methoden

		/// <summary>
		/// Loading has to come first, because the initializer reads the quantities from the
		/// calculator.
		/// </summary>
		protected override BLSortiment _ErmittleDatenAusDemAktuellenDatensatz()
		{
			_ErmittleAuswertungsdaten();

			BLSortiment sortiment = new BLSortiment
			{
				data_key_agru = _ErmittleWertAus<int>("data_key_agru"),
				data_key_aaus = _ErmittleWertAus<byte>("data_key_aaus"),
				data_key_fili = _ErmittleWertAus<int>("data_key_fili"),
				data_pos_ref = _ErmittleWertAus<byte>("data_pos_ref"),
                grps_druck = _ErmittleWertAus<string>("grps_druck"),
				grps_groesse = _ErmittleWertAus<string>("grps_groesse"),
				ref_grps_druck = _ErmittleWertAus<string>("ref_grps_druck"),
				ref_grps_groesse = _ErmittleWertAus<string>("ref_grps_groesse"),
				agru_gg = _ErmittleWertAus<string>("agru_gg"),
				fili_fili = _ErmittleWertAus<decimal>("fili_fili"),
				Bestand = _WerteErmittler.Bestand.Menge,
				Umsatz = _WerteErmittler.Umsatz.Menge,
				Wareneingang = _WerteErmittler.Wareneingang.Menge,
				OffeneDispo = _WerteErmittler.OffeneDispo.Menge
			};

		    return sortiment;
		}

		/// <summary>
		/// Uses the same column prefixes and evaluation types as the matching blocks in
		/// BLKurzMapper; stock at period start, transfer and selection are not loaded here.
		/// </summary>
		private void _ErmittleAuswertungsdaten()
		{
			_WerteErmittler.Bestand = _ErmittleAuswertungsdaten("data_BLK_B_", AuswertungsvorgangTyp.Bestand, _AuswertungsOptionen);
			_WerteErmittler.Umsatz = _ErmittleAuswertungsdaten("data_BLK_U_", AuswertungsvorgangTyp.Vverkauf, _AuswertungsOptionen);
			_WerteErmittler.Wareneingang = _ErmittleAuswertungsdaten("data_BLK_W_", AuswertungsvorgangTyp.Wareneingang, _AuswertungsOptionen);
			_WerteErmittler.OffeneDispo = _ErmittleAuswertungsdaten("data_BLK_OD_", AuswertungsvorgangTyp.OffeneDispoWm, _AuswertungsOptionen);
		}
		#endregion
	}
}
