/*
 * Reads and deletes rows of the dbo.aean table for one Mandant, beyond the generated CRUD
 * statements in the other part of this class. Each public method except HoleEdiArtikelOhneBilder
 * first runs a check method. The check throws on bad input and copies the arguments into instance
 * fields. The method then builds SQL parameters and runs one of the statements set in
 * _DefiniereZusaetzlicheSqlStatements. HoleAlleFuer and HoleEanListeFuer read those fields after
 * the check, so the check must come first. The delete method writes a quoted EAN list into its SQL
 * text.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Backend;
using GlobaleDefinitionen.Extensions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
	public partial class AeanMapper : DatenMapper<Aean>, IAeanMapper
	{
		/// <summary>
		/// Holds the arguments last accepted by a check method. Later steps of the same call read
		/// these fields instead of their own parameters.
		/// </summary>
		private ServerParameter _AktuelleServerParameter;
		private string _SelectHoleLieferantenBarcodesFuer;
		private string _SelectHoleAlleFuerArtikelMitEan;
		private string _SelectGibtEsEansFuerArtikel;
		private string _SelectEdiArtikelOhneBilder;
		private string _SelectHoleBarcodesFuer;
		private string _LoescheEanBeiGeloeschtenArtikeln;

		/// <summary>
		/// _Ean holds the checked argument after EntferneFuehrendeNullen.
		/// </summary>
		private string _Ean;
		private int _KeyAgru;
		private byte _KeyAaus;

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SelectHoleLieferantenBarcodesFuer =
				@"
SELECT * FROM dbo.aean 
 WHERE  aean_mandant = @Mandant 
   AND aean_key_agru = @KeyAgru 
   AND aean_key_aaus = @KeyAaus 
   AND aean_key_lief IS NOT NULL";
			// Matches on aean_ean13_bereinigt, not aean_ean13. Saving fills that column from
			// EntferneFuehrendeNullen of aean_ean13.
			_SelectHoleAlleFuerArtikelMitEan =
				@"
SELECT * FROM dbo.aean 
 WHERE aean_mandant = @AeanMandant 
   AND aean_ean13_bereinigt = @AeanEan13";
			_SelectGibtEsEansFuerArtikel =
				@"
SELECT TOP 1 aean_mandant FROM dbo.aean 
 WHERE  aean_mandant = @Mandant 
   AND aean_key_agru = @KeyAgru 
   AND aean_key_aaus = @KeyAaus";
			// Within one aean_pos_ref, the descending sort on aean_key_lief puts non-NULL values
			// before NULL in SQL Server. Ties are then ordered by aean_counter.
			_SelectHoleBarcodesFuer =
				@"
SELECT * FROM dbo.aean 
 WHERE aean_mandant  = @Mandant 
   AND aean_key_agru = @KeyAgru 
   AND aean_key_aaus = @KeyAaus 
 ORDER BY aean_pos_ref, aean_key_lief DESC, aean_counter";

			// Lists aaus rows of the Mandant whose aaus_bild_name is NULL or empty and that have
			// an aean row with aean_key_lief set. The returned aean_ean13 is the
			// aean_ean13_bereinigt of the first aean row, ordered so that a non-NULL aean_key_lief
			// comes first.
			_SelectEdiArtikelOhneBilder =
				@"
SELECT agru_key_agru AS aean_key_agru, 
	   aaus_key_aaus AS aean_key_aaus,
	   (SELECT TOP 1 EAN13 = A2.aean_ean13_bereinigt
		FROM dbo.aean as A2 
       WHERE A2.aean_key_agru = agru_key_agru 
         AND A2.aean_key_aaus = aaus_key_aaus
       ORDER BY A2.aean_key_lief DESC) AS aean_ean13
 FROM dbo.agru 
 JOIN dbo.aaus ON aaus_mandant = agru_mandant AND aaus_key_agru = agru_key_agru 
  AND (aaus_bild_name IS NULL OR aaus_bild_name = '')
 WHERE agru_mandant = @Mandant 
    AND EXISTS(SELECT aean_mandant 
				 FROM dbo.aean AS A1 
				WHERE A1.aean_key_agru = agru_key_agru 
                  AND A1.aean_key_aaus = aaus_key_aaus 
                  AND A1.aean_key_lief IS NOT NULL)";

			// Deletes every aean row of any agru that has agru_deldat set and owns a row whose
			// aean_ean13_bereinigt is in the list. This removes that agru's other EANs too.
			// <<EANLISTE>> is replaced as plain text.
			_LoescheEanBeiGeloeschtenArtikeln =
				@"
DELETE FROM dbo.aean 
 WHERE aean_mandant = @Mandant
   AND aean_key_agru IN (SELECT agru_key_agru 
                           FROM dbo.agru 
						  WHERE agru_mandant = @Mandant
						    AND agru_deldat IS NOT NULL
						    AND agru_key_agru IN (SELECT DISTINCT aean_key_agru 
						                            FROM dbo.aean 
													WHERE aean_mandant = @Mandant
													  AND aean_ean13_bereinigt IN (<<EANLISTE>>))) 
";
		}


		public IList<Aean> HoleAlleFuer(ServerParameter serverParameter, string ean)
		{
			_PruefeParameterBeimHolenDerArtikelMitEan(serverParameter, ean);
			// _ErstelleParameterListe reads _Ean and _AktuelleServerParameter, which the check has
			// just set.
			IList<Aean> eans = _HoleElementeFuer(serverParameter, _SelectHoleAlleFuerArtikelMitEan, _ErstelleParameterListe(_Ean));

			// Only rows with aean_key_lief set get aean_ean13 passed through
			// EntferneFuehrendeNullen.
			foreach (var aean in eans.Where(aean => aean.aean_key_lief.HasValue))
			{
				aean.aean_ean13 = aean.aean_ean13.EntferneFuehrendeNullen();
			}

			return eans;
		}

		/// <summary>
		/// The Mandant comes from _AktuelleServerParameter rather than from an argument, so a check
		/// method must have run on this instance first.
		/// </summary>
		protected IDataParameter[] _ErstelleParameterListe(string ean)
		{
			ean = ean.EntferneFuehrendeNullen();
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@AeanMandant", _AktuelleServerParameter.Mandant),
				Abfragen.ErzeugeParameter("@AeanEan13", ean.EntferneFuehrendeNullen()),
			};
		}

		public FehlerObjekt EntferneEanBeiGeloeschtenArtikeln(ServerParameter serverParameter, IList<Aean> liste)
		{
			// An exception is returned as a FehlerObjekt with FehlerNummer.Fehler rather than
			// thrown. This includes the ArgumentNullException for a null or empty list.
			try
			{
				_PruefeParameter(serverParameter, liste);

				// Each value is quoted, with inner quotes doubled and null turned into empty. For
				// A and O'B the list becomes 'A','O''B'.
				var eanListeMitQuotes = string.Join(",", liste.Select(x => "'" + (x.aean_ean13_bereinigt ?? string.Empty).Replace("'", "''") + "'"));

				if (string.IsNullOrEmpty(eanListeMitQuotes))
				{
					return new FehlerObjekt();
				}

				var sql = _LoescheEanBeiGeloeschtenArtikeln.Replace("<<EANLISTE>>", eanListeMitQuotes);

				var parameter = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

				Abfragen.FuehreStatementAus(serverParameter, sql, parameter, CommandType.Text);
			}
			catch (Exception exception)
			{
				return new FehlerObjekt(exception.Message, null, FehlerNummer.Fehler);
			}
			return new FehlerObjekt();
		}

		public IList<string> HoleEanListeFuer(ServerParameter parameter, int keyAgru, byte keyAaus)
		{
			_PruefeParameter(parameter, keyAgru, keyAaus);

			// The keys are read back from the fields the check just filled. A null or empty result
			// gives a new empty list.
			var eanListe = HoleLieferantenBarcodesFuer(parameter, _KeyAgru, _KeyAaus);
			if (eanListe == null || eanListe.Count == 0)
			{
				return new List<string>();
			}

			return eanListe.Select(aean => aean.aean_ean13).ToList();
		}

		public ObservableCollection<Aean> HoleLieferantenBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
		{
			_PruefeParameter(serverParameter, keyAgru, keyAaus);

			var parameter = _ErzeugeAbfrageParameter(serverParameter, keyAgru, keyAaus);

			return _FuehreSqlStatementAus(serverParameter, parameter, _SelectHoleLieferantenBarcodesFuer);
		}

		public ObservableCollection<Aean> HoleBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
		{
			_PruefeParameter(serverParameter, keyAgru, keyAaus);

			var parameter = _ErzeugeAbfrageParameter(serverParameter, keyAgru, keyAaus);

			return _FuehreSqlStatementAus(serverParameter, parameter, _SelectHoleBarcodesFuer);
		}

		public bool GibtEsBarcodesFuer(ServerParameter serverParameter, int keyAgru, byte keyAaus)
		{
			_PruefeParameter(serverParameter, keyAgru, keyAaus);

			var parameter = _ErzeugeAbfrageParameter(serverParameter, keyAgru, keyAaus);

			var abfrageErgebnis = _FuehreSqlStatementAus(serverParameter, parameter, _SelectGibtEsEansFuerArtikel);

			// True when at least one row came back. A null result counts as none.
			return _WerteDasAbfrageErgebnisAus(abfrageErgebnis);
		}

		public IList<Aean> HoleEdiArtikelOhneBilder(ServerParameter serverParameter)
		{
			var parameter = new IDataParameter[] { Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant) };

			return _HoleElementeFuer(serverParameter, _SelectEdiArtikelOhneBilder, parameter);
		}

		private bool _WerteDasAbfrageErgebnisAus(IEnumerable<Aean> abfrageErgebnis)
		{
			return abfrageErgebnis != null && abfrageErgebnis.Any();
		}

		private IDataParameter[] _ErzeugeAbfrageParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus)
		{
			return new IDataParameter[]
			{
				Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
				Abfragen.ErzeugeParameter("@KeyAgru", keyAgru),
				Abfragen.ErzeugeParameter("@KeyAaus", keyAaus)
			};
		}

		private void _PruefeParameter(ServerParameter serverParameter, IList<Aean> liste)
		{
			if (serverParameter == null)
			{
				throw new ArgumentNullException("serverParameter");
			}

			if (liste == null || !liste.Any())
			{
				throw new ArgumentNullException("liste");
			}
		}

		private void _PruefeParameterBeimHolenDerArtikelMitEan(ServerParameter serverParameter, string ean)
		{
			if (serverParameter == null)
				throw new ArgumentNullException("serverParameter");

			if (ean == null)
				throw new ArgumentNullException("ean");

			_AktuelleServerParameter = serverParameter;
			_Ean = ean.EntferneFuehrendeNullen();
		}

		/// <summary>
		/// Rejects a zero key with ArgumentException. The fields are stored only after all tests
		/// pass, so a failed check keeps the earlier values.
		/// </summary>
		private void _PruefeParameter(ServerParameter serverParameter, int keyAgru, byte keyAaus)
		{
			if (serverParameter == null)
			{
				throw new ArgumentNullException("serverParameter");
			}

			if (keyAgru == 0)
			{
				throw new ArgumentException("keyAgru");
			}

			if (keyAaus == 0)
			{
				throw new ArgumentException("keyAaus");
			}

			_AktuelleServerParameter = serverParameter;
			_KeyAgru = keyAgru;
			_KeyAaus = keyAaus;
		}
	}
}
