/*
 * Turns the current query record into one BLKurzPosition. It reads fixed article columns, then
 * loads the aggregated evaluation blocks (stock, stock at period start, sales, goods receipt, open
 * dispo, transfer, selection, online sales and returns) into a shared BLWerteErmittler. It then
 * walks the reference ids and fills either computed key figures and pictogram data, or plain typed
 * columns. Formatted text goes into the position's indexer and raw values into NumWerte.
 * SetzeArtikelListenDefinition must run before mapping. The filter set through SetzeFilter decides
 * at the end whether the position is returned or null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using ElvoNex.Resourcen;
using GlobaleDefinitionen.Extensions;
using ListenDefinition = GlobaleDefinitionen.ListenDefinition;
using BLKurzPosition = GlobaleDefinitionen.BLKurzPosition;
using BLDefinitionen = GlobaleDefinitionen.BLDefinitionen;
using Auswertungsdaten = GlobaleDefinitionen.Auswertungsdaten;
using IAuswertungsOptionen = GlobaleDefinitionen.IAuswertungsOptionen;
using Piktogrammdaten = GlobaleDefinitionen.Piktogrammdaten;
using AuswertungsvorgangTyp = GlobaleDefinitionen.AuswertungsvorgangTyp;

namespace ElvoNex.Datenzugriff
{
	/// <summary>
	/// Keeps the position being built in _Position and the current column type in _Feldtyp, so the
	/// helper methods only work inside a call of _ErmittleDatenAusDemAktuellenDatensatz, after the
	/// position was created.
	/// </summary>
	public class BLKurzMapper : AuswertungsMapperBasis<BLKurzPosition>
	{
		/// <summary>
		/// Holds the evaluation blocks of the current record and computes key figures from them;
		/// the same instance is handed to the filter.
		/// </summary>
		private readonly BLWerteErmittler _WerteErmittler;
		private readonly AuswertungsergebnisFilter _Filter;
		/// <summary>
		/// List definitions keyed by reference id; null when the dictionary passed in is not a
		/// BLDefinitionen.
		/// </summary>
		private BLDefinitionen _ListenDefinitionen;
		private BLKurzPosition _Position;
		/// <summary>
		/// Data type of the definition being processed in the loop; _FormatiereErgebnis reads it,
		/// so "int" figures print in invariant format instead of through the calculator.
		/// </summary>
		private string _Feldtyp;
		/// <summary>
		/// Only the value "BLD" makes _TrageSollKalkulationEin compute the target calculation.
		/// </summary>
		private string _Listentyp;
		private IAuswertungsOptionen _AuswertungsOptionen;
		/// <summary>
		/// Comma as decimal and dot as group separator, used to parse the slash-separated last
		/// purchase prices such as "1.234,50".
		/// </summary>
		private NumberFormatInfo _NumberFormatInfo;

		/// <summary>
		/// Creates its own AbfragenAusfuehrer; the second constructor accepts one from outside.
		/// </summary>
		public BLKurzMapper(ReduzierungsBerechnung reduzierungsBerechnung, GlobaleDefinitionen.IAuswertungsdatenBerechner auswertungsdatenBerechner, IAuswertungsOptionen auswertungsOptionen)
			: base(reduzierungsBerechnung, new AbfragenAusfuehrer(), auswertungsdatenBerechner)
		{
			_WerteErmittler = new BLWerteErmittler();
			_Filter = new AuswertungsergebnisFilter();
			_AuswertungsOptionen = auswertungsOptionen;
			_NumberFormatInfo = new NumberFormatInfo {NumberDecimalSeparator = ",", NumberGroupSeparator = "."};
		}

		public BLKurzMapper(ReduzierungsBerechnung reduzierungsBerechnung, IAbfragenAusfuehrer abfragenAusfuehrer, GlobaleDefinitionen.IAuswertungsdatenBerechner auswertungsdatenBerechner, GlobaleDefinitionen.AuswertungsOptionen auswertungsOptionen)
			: base(reduzierungsBerechnung, abfragenAusfuehrer, auswertungsdatenBerechner)
		{
			_WerteErmittler = new BLWerteErmittler();
			_Filter = new AuswertungsergebnisFilter();
			_AuswertungsOptionen = auswertungsOptionen;
			_NumberFormatInfo = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
		}

		/// <summary>
		/// The calculator is assigned before the criteria, so the filter checks against the same
		/// values the mapper fills in.
		/// </summary>
		public override void SetzeFilter(IList<GlobaleDefinitionen.Filterkriterium> filterErgebnis)
		{
			_Filter.Ermittler = _WerteErmittler;
			_Filter.SetzeFilter(filterErgebnis);
		}

		/// <summary>
		/// Only a BLDefinitionen instance is kept; any other dictionary leaves null, and mapping
		/// then throws at the first reference lookup.
		/// </summary>
		public override void SetzeArtikelListenDefinition(IDictionary<int, ListenDefinition> artikellistenDefinitionen)
		{
			_ListenDefinitionen = artikellistenDefinitionen as BLDefinitionen;
		}


		#region Private Methoden

		protected override BLKurzPosition _ErmittleDatenAusDemAktuellenDatensatz()
		{
			// Server parameters and options must be set on the calculator before any value is read
			// or computed.
			_WerteErmittler.Initialisiere(_ServerParameter, _AuswertungsOptionen);
			try
			{
				_Position = new BLKurzPosition
				{
					aaus_bild_name = _ErmittleWertAus<string>("aaus_bild_name"),
					agru_key_agru = _ErmittleWertAus<int>("data_key_agru"),
					agru_anr = _WerteErmittler.Formatiere(_ErmittleWertAus<string>("agru_anr")),
					aaus_lianr = _ErmittleWertAus<string>("aaus_lianr"),
					lief_kurz = _ErmittleWertAus<string>("lief_kurz"),
					VkEmpf = _ErmittleWertAus<decimal>("arvk_mond"),
					Piktogrammdaten = new Piktogrammdaten()
				};
				// Must run before the loop, because key figures and pictogram data read Bestand,
				// Umsatz and the other blocks from the calculator.
				_ErmittleAuswertungsdaten();
				// Reference ids without a list definition are skipped silently.
				foreach (int query in _Referenzen)
				{
					if (_ListenDefinitionen.ContainsKey(query))
					{
						ListenDefinition listenDefinition = _ListenDefinitionen[query];
						_Feldtyp = listenDefinition.DatenTyp;
						string name = listenDefinition.Feldname;
						string str = listenDefinition.Tabelle;
						// Tables prefixed "B:" or "P:" are computed figures; any other table names
						// a column read straight from the record by its data type.
						if (str.StartsWith("B:") || str.StartsWith("P:"))
						{
							_ErmittleKennzahlenUndPiktogrammdaten(str);
						}
						else
						{
							_ErmittleEigenschaft(_Feldtyp, name, listenDefinition.Anzeigetyp);
						}
					}
				}

					// Runs after the loop because both steps read text the loop wrote into the
					// position, such as arek_netto or B:TERMINTREUE.
					_TrageSollKalkulationEin();
					_UebernehmeTermintreueInPosition();

				_Position.NumWerte["IstSumme"] = false;
			}
			catch (Exception ex)
			{
				// Logs with the user id and the tag "IPOS", then rethrows so the caller still sees
				// the original exception.
				LogSchreiber.SchreibeException(ex, _ServerParameter.UserId, "IPOS");
				throw;
			}
			// A position rejected by the filter comes back as null.
			return _Filter.MussInsErgebnis(_Position) ? _Position : null;
		}

		private void _UebernehmeTermintreueInPosition()
		{
			// Only set when the B:TERMINTREUE figure was requested and arlt_differenz was not
			// null; a text of "-3" becomes -3.
			if (!string.IsNullOrEmpty(_Position["B:TERMINTREUE"])) _Position.TerminTreue = _WandleStringInDecimal(_Position["B:TERMINTREUE"]);
		}

		private void _TrageSollKalkulationEin()
		{
			// Returns early unless the list type is "BLD".
			if (string.IsNullOrEmpty(_Listentyp) || !_Listentyp.Equals("BLD")) return;
			// The inputs are read back from the position's text, so each column must have been
			// among the definitions; a missing or unparsable value counts as 0.
			decimal ekNetto = _WandleStringInDecimal(_Position["arek_netto"]);
			decimal ekBrutto = _WandleStringInDecimal(_Position["arek_brutto"]);
			decimal vkSoll = _WandleStringInDecimal(_Position["arvk_vk_soll"]);
			decimal mwStProzent = _WandleStringInDecimal(_Position["mwst_proz"]);
			_Position.Piktogrammdaten.SollKalkulation =
				_AuswertungsdatenBerechner.BerechneSollKalkulationAnhandMwst(ekNetto, ekBrutto, vkSoll, mwStProzent, _AuswertungsOptionen);
		}

		/// <summary>
		/// Uses the current culture; on a failed parse or null input TryParse leaves the default 0,
		/// so "abc" returns 0.
		/// </summary>
		private decimal _WandleStringInDecimal(string stringWert)
		{
			decimal.TryParse(stringWert, out decimal decimalWert);
			return decimalWert;
		}

		private void _ErmittleKennzahlenUndPiktogrammdaten(string tabelle)
		{
			// Maps "P:" to "B:" so both prefixes share one calculation, for example "P:DB%"
			// becomes "B:DB%".
			string feldname = tabelle.Replace("P:", "B:");
			// B:KALKSOLL is not computed here; its case below reads arvk_aufs directly.
			if (_KennzahlMussBerechnetWerden(feldname))
			{
				_ErmittleKennzahl(feldname);
			}

			// Copies the figure and the amounts it rests on into the pictogram data; names not
			// listed here only get the formatted text from _ErmittleKennzahl.
			switch (feldname.ToUpper())
			{
				case "B:AQ":
					// _ErmittleWertFuer needs a decimal already stored in NumWerte under this
					// name, which the default branch of _ErmittleKennzahl provides.
					_Position.Piktogrammdaten.Aq = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.Umsatz = _WerteErmittler.Umsatz.Menge;
					_Position.Piktogrammdaten.Bestand = _WerteErmittler.Bestand.Menge;
					break;
				case "B:DB":
					_Position.Piktogrammdaten.Db = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.BestandEkNetto = _WerteErmittler.Bestand.EkNetto;
					_Position.Piktogrammdaten.BestandEkBrutto = _WerteErmittler.Bestand.EkBrutto;
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzEkBrutto = _WerteErmittler.Umsatz.EkBrutto;
					_Position.Piktogrammdaten.UmsatzVkIstNetto = _WerteErmittler.Umsatz.VkIstNetto;
					_Position.Piktogrammdaten.BestandAnfangszeitraumEkNetto =
						_WerteErmittler.BestandZeitraumAnfang.EkNetto;
					_Position.Piktogrammdaten.BestandAnfangszeitraumEkBrutto =
						_WerteErmittler.BestandZeitraumAnfang.EkBrutto;
					break;
				// B:DB% is stored by its own case in _ErmittleKennzahl through
				// _BerechneDbInProzent, not by the default branch.
				case "B:DB%":
					_Position.Piktogrammdaten.DbProzent = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.BestandEkNetto = _WerteErmittler.Bestand.EkNetto;
					_Position.Piktogrammdaten.BestandEkBrutto = _WerteErmittler.Bestand.EkBrutto;
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzEkBrutto = _WerteErmittler.Umsatz.EkBrutto;
					_Position.Piktogrammdaten.UmsatzVkIstNetto = _WerteErmittler.Umsatz.VkIstNetto;
					_Position.Piktogrammdaten.BestandAnfangszeitraumEkNetto =
						_WerteErmittler.BestandZeitraumAnfang.EkNetto;
					_Position.Piktogrammdaten.BestandAnfangszeitraumEkBrutto =
						_WerteErmittler.BestandZeitraumAnfang.EkBrutto;
					break;
				case "B:KALKSOLL":
					_Position.Piktogrammdaten.SollKalkulation = _ErmittleWertAus<decimal>("arvk_aufs");
					break;
				case "B:ISTABSCHLAG":
					_Position.Piktogrammdaten.IstAbschlag = _WerteErmittler.Umsatz.Spanne;
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzEkBrutto = _WerteErmittler.Umsatz.EkBrutto;
					_Position.Piktogrammdaten.UmsatzVkIstBrutto = _WerteErmittler.Umsatz.VkIstBrutto;
					break;
				case "B:KALKIST":
					_Position.Piktogrammdaten.IstKalkulation = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzEkBrutto = _WerteErmittler.Umsatz.EkBrutto;
					_Position.Piktogrammdaten.UmsatzVkIstBrutto = _WerteErmittler.Umsatz.VkIstBrutto;
					break;
				case "B:ROH":
					_Position.Piktogrammdaten.Rohertrag = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.Rohertrag = _WerteErmittler.Umsatz.Rohertrag;
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzVkIstNetto = _WerteErmittler.Umsatz.VkIstNetto;
					break;
				case "B:ROH%":
					_Position.Piktogrammdaten.RohertragProzent = _ErmittleWertFuer(feldname);
					_Position.Piktogrammdaten.UmsatzEkNetto = _WerteErmittler.Umsatz.EkNetto;
					_Position.Piktogrammdaten.UmsatzVkIstNetto = _WerteErmittler.Umsatz.VkIstNetto;
					_Position.Piktogrammdaten.UmsatzVkIstBrutto = _WerteErmittler.Umsatz.VkIstBrutto;
					break;
				case "B:TOR":
					_Position.Piktogrammdaten.Tor = _ErmittleWertFuer(feldname);
				    _Position.Piktogrammdaten.InventoryInvestment = _ErmittleInventoryInvestment();
					break;
				case "B:PROF":
					_Position.Piktogrammdaten.Prof = _ErmittleWertFuer(feldname);
				    _Position.Piktogrammdaten.InventoryInvestment = _ErmittleInventoryInvestment();
					break;

				// All three online figures share the same raw sales and return counts.
				case "B:ONLINEUMSATZMENGE":
				case "B:ONLINERETOURENMENGE":
				case "B:ONLINERETOUREQUOTE":
					_Position.Piktogrammdaten.OnlineVerkauf = _WerteErmittler.OnlineRetoure.OnlineVerkauf;
					_Position.Piktogrammdaten.OnlineRetoure = _WerteErmittler.OnlineRetoure.OnlineRetoure;
					break;
			}
		}

		private bool _IstFuerBilderlisteDruck()
		{
			return !string.IsNullOrEmpty(_Listentyp) && _Listentyp.Equals("BLD");
		}

		/// <summary>
		/// Unboxes the NumWerte entry, so it has to be a boxed decimal; a missing entry or another
		/// numeric type throws.
		/// </summary>
		private decimal _ErmittleWertFuer(string feldname)
		{
			return (decimal)_Position.NumWerte[feldname];
		}

		private bool _KennzahlMussBerechnetWerden(string feldname)
		{
			return !feldname.Equals("B:KALKSOLL");
		}

		/// <summary>
		/// Computes one figure and writes its text into the position; numeric results are also
		/// stored in NumWerte for _ErmittleWertFuer.
		/// </summary>
		private void _ErmittleKennzahl(string feldname)
		{
			_WerteErmittler.Initialisiere(_ServerParameter, _AuswertungsOptionen);
			string formatierterWert;
			string feldnameInUpperCase = feldname.ToUpper();
			switch (feldnameInUpperCase)
			{
				case "B:AGRUANR":
					string agruAnrMitLeerzeichen = _ErmittleWertAus<string>("agru_anr");
					formatierterWert = _WerteErmittler.Formatiere(agruAnrMitLeerzeichen);
					break;
				case "B:LIEFLIEF":
					decimal liefLief = _ErmittleWertAus<decimal>("lief_lief");
					// The format "######" has no decimals and rounds, so 12345.6 gives "12346" and
					// 0 gives an empty string.
					formatierterWert = liefLief.ToString("######");
					break;
				case "B:ORGFARBBEZ":
					string orgFarbBez = _ErmittleWertAus<string>("attr_farb_bez");
					string farbBez = _ErmittleWertAus<string>("aaus_eigenschaft1");
					string langtexteFarbBez = _ErmittleWertAus<string>("farb_bez");
					// Passes the attribute value, the record's first property and the long text,
					// in that order, to the calculator.
					formatierterWert = _WerteErmittler.LiefereErstenEchtenWertFuer(orgFarbBez, farbBez, langtexteFarbBez);
					break;
				case "B:ORGMATRBEZ":
					string orgMatrBez = _ErmittleWertAus<string>("attr_matr_bez");
					string matrBez = _ErmittleWertAus<string>("aaus_eigenschaft2");
					string langtexteMatrBez = _ErmittleWertAus<string>("matr_bez");
					formatierterWert = _WerteErmittler.LiefereErstenEchtenWertFuer(orgMatrBez, matrBez, langtexteMatrBez);
					break;
				case "B:DB%":
					decimal dbProzentWert = _BerechneDbInProzent();
					formatierterWert = _FormatiereErgebnis(dbProzentWert);
					_Position.NumWerte[feldname] = dbProzentWert;
					break;
				case "B:ONLINERETOUREQUOTE":
					decimal onlineRetourenquoteWert = _BerechneOnlineRetourenquote();
					formatierterWert = _FormatiereErgebnis(onlineRetourenquoteWert);
					_Position.NumWerte[feldname] = onlineRetourenquoteWert;
					break;
				// A null difference produces an empty string, which later keeps TerminTreue unset.
				case "B:TERMINTREUE":
					short? terminTreue = _ErmittleWertAus<short?>("arlt_differenz");
					formatierterWert = terminTreue?.ToString() ?? string.Empty;
					break;
				case "B:BERECHNETLAGERUMSCHLAGSGESCHWINDIGKEIT":
					decimal lug = _WerteErmittler.BerechneLug();
					formatierterWert = _FormatiereErgebnis(lug);
					_Position.NumWerte[feldname] = lug;
					break;
				case "B:RENDITEKENNZIFFER":
					decimal rkzWert = _WerteErmittler.BerechneRkz();
					formatierterWert = _FormatiereErgebnis(rkzWert);
					_Position.NumWerte[feldname] = rkzWert;
					break;
				case "B:SORTIMENTSKENNZEICHEN":
					string stkzBez = _ErmittleWertAus<string>("stkz_bez");
					formatierterWert = stkzBez;
					break;
				case "B:KONDITIONENGRUPPE":
					string kbez = _ErmittleWertAus<string>("kond_bez");
					decimal krab = _ErmittleWertAus<decimal>("kond_rabatt");
					// A zero discount is left out, leaving the description followed by a space;
					// otherwise the formatted discount gets a "%" suffix.
					string strKrab = krab == 0 ? string.Empty : _FormatiereErgebnis(krab) + "%";
					string konditionenInklusiveRabatt = kbez + " " + strKrab;
					formatierterWert = konditionenInklusiveRabatt;
					break;
				case "B:LETZTEEKS":
					string letzteEks = _ErmittlerDieLetzteEks();
					formatierterWert = letzteEks;
					break;
				default:
					// Any other figure is requested from the calculator by its name without "B:",
					// for example "B:AQ" asks for "AQ".
					decimal kennzahlWert = _WerteErmittler.Ermittle(feldname.Replace("B:", ""));
					formatierterWert = _FormatiereErgebnis(kennzahlWert);
					_Position.NumWerte[feldname] = kennzahlWert;
					break;
			}
			// The text is always stored under the unchanged feldname, including the "B:" prefix.
			_Position[feldname] = formatierterWert;
		}

		private string _ErmittlerDieLetzteEks()
		{
			// The column holds purchase prices separated by "/"; each part is parsed with the
			// comma-decimal format and shown with two decimals, so "12,5/8" becomes two values
			// 12.5 and 8 printed in N2.
			string letzteEks = _ErmittleWertAus<string>("LetzteEks");
			if (string.IsNullOrWhiteSpace(letzteEks)) return string.Empty;

			string letzteEksKomplett = string.Empty;
			string[] arrayMitEKs = letzteEks.Split('/');
			foreach (string ek in arrayMitEKs)
			{
				// Empty parts such as those from "12,5//8" are skipped; an unparsable part still
				// appears as zero.
				if (string.IsNullOrWhiteSpace(ek)) continue;

				decimal.TryParse(ek, NumberStyles.Any, _NumberFormatInfo, out decimal dekWert);
				string eksIn2StellenString = dekWert.ToString("N2");
				letzteEksKomplett += eksIn2StellenString + "/";
			}

			// Drops the trailing separator added after the last value.
			return letzteEksKomplett.EntferneAmEnde("/");
		}

		private decimal _BerechneDbInProzent()
		{
			// The option chooses net or gross purchase value for both sales and stock; the sales
			// value is always the net actual one.
			decimal ekUmsatz = _AuswertungsOptionen.WirdDerEkNettoBenutzt ? _WerteErmittler.Umsatz.EkNetto : _WerteErmittler.Umsatz.EkBrutto;
			decimal ekBestand = _AuswertungsOptionen.WirdDerEkNettoBenutzt ? _WerteErmittler.Bestand.EkNetto : _WerteErmittler.Bestand.EkBrutto;
			decimal vkMarkt = _WerteErmittler.Umsatz.VkIstNetto;

			decimal dbInProzent = _WerteErmittler.BerechneDbInProzent(ekUmsatz, vkMarkt, ekBestand);

			return dbInProzent;
		}

		private decimal _BerechneOnlineRetourenquote()
		{
			int onlineVerkaufW = _WerteErmittler.OnlineRetoure.OnlineVerkauf;
			int onlineRetourenW = _WerteErmittler.OnlineRetoure.OnlineRetoure;
			decimal onlineRetouregenquote = _WerteErmittler.BerechneRetourenquote(onlineVerkaufW, onlineRetourenW);
			return onlineRetouregenquote;
		}

		private string _FormatiereErgebnis(decimal wert)
		{
			// Uses the data type of the definition currently in the loop.
			return _Feldtyp == "int" ? wert.ToString(CultureInfo.InvariantCulture) : _WerteErmittler.Formatiere(wert);
		}

		/// <summary>
		/// Reads a plain column by its declared type and stores its text under the cleaned name;
		/// numeric and date types also go into NumWerte, and an unknown type leaves an empty
		/// string.
		/// </summary>
		private void _ErmittleEigenschaft(string feldtyp, string feldname, string anzeigeTyp)
		{
			string formatierterWert = string.Empty;
			feldname = _EntferneSpaltenTypkonvertierungen(feldname);
			switch (feldtyp.ToLower())
			{
				case "string":
					formatierterWert = _ErmittleWertAus<string>(feldname);
					break;
				case "int":
					int intwert = _ErmittleWertAus<int>(feldname);
					formatierterWert = intwert.ToString();
					_Position.NumWerte[feldname] = intwert;
					break;
				case "decimal":
					decimal decimalwert = _ErmittleWertAus<decimal>(feldname);
					// Display type "integer" uses the default ToString without a fixed number of
					// decimals; otherwise "n2" gives two decimals with group separators.
					formatierterWert = anzeigeTyp == "integer" ? decimalwert.ToString() : decimalwert.ToString("n2");
					_Position.NumWerte[feldname] = decimalwert;
					break;
				case "bool":
					bool boolwert = _ErmittleWertAus<bool>(feldname);
					formatierterWert = boolwert
						? StaticsResourcen.Resourcen["Ja_Gross"]
						: StaticsResourcen.Resourcen["Nein"];
					break;
				case "byte":
					byte bytewert = _ErmittleWertAus<byte>(feldname);
					formatierterWert = bytewert.ToString();
					_Position.NumWerte[feldname] = bytewert;
					break;
				case "date":
					DateTime? datewert = _ErmittleWertAus<DateTime?>(feldname);
					formatierterWert = datewert == null ? string.Empty : datewert.Value.ToShortDateString();
					// A null date is stored as null in NumWerte and shown as an empty string.
					_Position.NumWerte[feldname] = datewert;
					break;
				case "datetime":
					DateTime dateTimewert = _ErmittleWertAus<DateTime>(feldname);
					formatierterWert = dateTimewert.ToString();
					_Position.NumWerte[feldname] = dateTimewert;
					break;
				case "short":
					short dshortwert = _ErmittleWertAus<short>(feldname);
					formatierterWert = dshortwert.ToString();
					_Position.NumWerte[feldname] = dshortwert;
					break;
			}

			_Position[feldname] = formatierterWert;
		}


		/// <summary>
		/// Keeps only the alias after the first " AS " and removes quotes, so "a.wert AS 'Wert'"
		/// becomes "Wert"; a name starting with " AS " is returned unchanged.
		/// </summary>
		private string _EntferneSpaltenTypkonvertierungen(string feldname)
		{
			if (!feldname.Contains(" AS "))
			{
				return feldname;
			}

			int positionVonAsIm = feldname.IndexOf(" AS ");
			if (positionVonAsIm <= 0) return feldname;

			feldname = feldname.Substring(positionVonAsIm + 4);
			feldname = feldname.Replace("'", string.Empty);
			return feldname;
		}

		/// <summary>
		/// Each block is read from columns with its own prefix; the first blocks go into the
		/// calculator for later figures, and the article count blocks are only copied to the
		/// position.
		/// </summary>
		private void _ErmittleAuswertungsdaten()
		{
			_WerteErmittler.Bestand = _ErmittleAuswertungsdaten("data_BLK_B_", AuswertungsvorgangTyp.Bestand, _AuswertungsOptionen);
			_WerteErmittler.BestandZeitraumAnfang = _ErmittleAuswertungsdaten("data_BLK_B_ZA_", AuswertungsvorgangTyp.BestandZeitraumAnfang, _AuswertungsOptionen);
			_WerteErmittler.Umsatz = _ErmittleAuswertungsdaten("data_BLK_U_", AuswertungsvorgangTyp.Vverkauf, _AuswertungsOptionen);
			_WerteErmittler.Wareneingang = _ErmittleAuswertungsdaten("data_BLK_W_", AuswertungsvorgangTyp.Wareneingang, _AuswertungsOptionen);
			_WerteErmittler.OffeneDispo = _ErmittleAuswertungsdaten("data_BLK_OD_", AuswertungsvorgangTyp.OffeneDispoWm, _AuswertungsOptionen);
			_WerteErmittler.Transfer = _ErmittleAuswertungsdaten("data_BLK_T_", AuswertungsvorgangTyp.Transfer, _AuswertungsOptionen);
			_WerteErmittler.Auswahl = _ErmittleAuswertungsdaten("data_BLK_A_", AuswertungsvorgangTyp.Auswahl, _AuswertungsOptionen);
			_WerteErmittler.OnlineRetoure = _ErmittleAuswertungsdatenOnlineUmsaetzeRetoure();
			_WerteErmittler.InventoryInvestment = _ErmittleInventoryInvestment();

			_Position.Bestand = _WerteErmittler.Bestand;
			_Position.BestandZeitraumAnfang = _WerteErmittler.BestandZeitraumAnfang;
			_Position.Umsatz = _WerteErmittler.Umsatz;
			_Position.Wareneingang = _WerteErmittler.Wareneingang;
			_Position.OffeneDispo = _WerteErmittler.OffeneDispo;
			_Position.BestandAnzahlArtikel = _ErmittleAuswertungsdaten("data_BLK_B_A_", AuswertungsvorgangTyp.BestandAnzahlArtikel, _AuswertungsOptionen);
			_Position.UmsatzAnzahlArtikel = _ErmittleAuswertungsdaten("data_BLK_U_A_", AuswertungsvorgangTyp.VverkaufAnzahlArtikel, _AuswertungsOptionen);
			_Position.WareneingangAnzahlArtikel = _ErmittleAuswertungsdaten("data_BLK_W_A_", AuswertungsvorgangTyp.WareneingangAnzahlArtikel, _AuswertungsOptionen);
			_Position.OffeneDispoAnzahlArtikel = _ErmittleAuswertungsdaten("data_BLK_OD_A_", AuswertungsvorgangTyp.OffeneDispoAnzahlArtikel, _AuswertungsOptionen);

			_Position.BestandMenge = _WerteErmittler.Bestand.Menge;
			_Position.BestandVk = _WerteErmittler.Bestand.VkAuswertBrutto;
			_Position.BestandMengeZeitraumAnfang = _WerteErmittler.BestandZeitraumAnfang.Menge;
			_Position.BestandVkZeitraumAnfang = _WerteErmittler.BestandZeitraumAnfang.VkAuswertBrutto;
			_Position.UmsatzMenge = _WerteErmittler.Umsatz.Menge;
			_Position.UmsatzVk = _WerteErmittler.Umsatz.VkIstBrutto;
			_Position.ReduMenge = _WerteErmittler.Umsatz.ReduMenge;
			_Position.ReduWert = _WerteErmittler.Umsatz.ReduWert;
			_Position.ReduWertBrutto = _WerteErmittler.Umsatz.ReduWertBrutto;
			_Position.ReduWertNetto = _WerteErmittler.Umsatz.ReduWertNetto;
			_Position.KalkverlustBrutto = _WerteErmittler.Umsatz.KalkverlustBrutto;
			_Position.KalkverlustNetto = _WerteErmittler.Umsatz.KalkverlustNetto;
			_Position.WeMenge = _WerteErmittler.Wareneingang.Menge;
			_Position.WeVk = _WerteErmittler.Wareneingang.VkSollChargeBrutto;
			_Position.DispoMenge = _WerteErmittler.OffeneDispo.Menge;
			_Position.TransferMenge = _WerteErmittler.Transfer.Menge;
			_Position.AuswahlMenge = _WerteErmittler.Auswahl.Menge;
			_Position.OnlineVerkaufsMenge = _WerteErmittler.OnlineRetoure.OnlineVerkauf;
			_Position.OnlineRetourenMenge = _WerteErmittler.OnlineRetoure.OnlineRetoure;
		}

	    private GlobaleDefinitionen.Auswertung.InventoryInvestment _ErmittleInventoryInvestment()
	    {
            // Without the stock column the result has default values, so records from queries
            // lacking these columns still map; the two sales columns are read only when that
            // column exists.
            if (!_AbfragenAusfuehrer.IstDieSpalteEnthalten("data_IIBT_EKWERT"))
                return new GlobaleDefinitionen.Auswertung.InventoryInvestment();

	        return new GlobaleDefinitionen.Auswertung.InventoryInvestment
	        {
	            EkBestand = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, "data_IIBT_EKWERT"),
                EkVerkauf = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, "data_IIV_EKWERT"),
                VkVerkauf = _AbfragenAusfuehrer.ErmittleWert<decimal>(_AktuellerDatensatz, "data_IIV_VKWERT"),
            };
	    }

		private Auswertungsdaten _ErmittleAuswertungsdatenOnlineUmsaetzeRetoure()
		{
			return new Auswertungsdaten{
				OnlineVerkauf = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, "data_BLK_ON_OnlineVerkauf"),
				OnlineRetoure = _AbfragenAusfuehrer.ErmittleWert<int>(_AktuellerDatensatz, "data_BLK_ON_OnlineRetoure")
			};
		}
		#endregion
	}
}
