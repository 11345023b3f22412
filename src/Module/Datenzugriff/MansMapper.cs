/*
 * Maps the per-client master record in dbo.mans to Mans objects for the generic DatenMapper base
 * and adds two special paths. HoleStandardwerteMitBezeichnung reads the record together with
 * display names from the association, language, country, currency and mand tables, and
 * _AktualisiereDatenobjektAus copies those names onto the object. Speichere stamps the editor and
 * edit date on changed objects before the base save, whose statements write every column.
 * SpeichereGwvMandantenstammdaten updates only the four gwv columns plus the edit stamp, keyed by
 * the server parameter's client number instead of an element.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
	public class MansMapper : DatenMapper<GlobaleDefinitionen.Mans>, IMansMapper, IDatenMapper<GlobaleDefinitionen.Mans>
	{
		/// <summary>
		/// Joined read used by HoleStandardwerteMitBezeichnung; it is set in
		/// _DefiniereZusaetzlicheSqlStatements.
		/// </summary>
		private string _SqlSelectAlleMitBezeichnung;

		/// <summary>
		/// Narrow UPDATE for the gwv fields used by SpeichereGwvMandantenstammdaten; unlike
		/// _SqlUpdate, it takes the edit date from the database server's GETDATE() rather than from
		/// the object.
		/// </summary>
		private string _SqlSpeichereMandantenstammdaten;

		protected override void _DefiniereZusaetzlicheSqlStatements()
		{
			_SqlSelectKurzliste = "SELECT mans_mandant FROM dbo.mans WHERE mans_mandant = @Mandant";
			// dbo.waer is joined twice, once for the house currency and once as alias w for the
			// second currency, so the two currency names come back under the distinct aliases
			// waer_bez_hauswaer and waer_bez_waer2 that _AktualisiereDatenobjektAus reads. LEFT
			// JOIN keeps the client row even when a referenced code has no matching lookup row.
			_SqlSelectAlleMitBezeichnung = "\r\n   SELECT *, vere_bez, land_bez, spra_bez, waer.waer_bez as waer_bez_hauswaer, w.waer_bez as waer_bez_waer2 \r\n     FROM dbo.mans \r\nLEFT JOIN dbo.vere ON vere_verein = mans_verein\r\nLEFT JOIN dbo.spra ON spra_spr = mans_spr\r\nLEFT JOIN dbo.land ON land_land = mans_land\r\nLEFT JOIN dbo.waer ON waer_waer = mans_hauswaer\r\nLEFT JOIN dbo.waer w ON w.waer_waer = mans_waer2\r\nLEFT JOIN dbo.mand ON mand.mand_mandant = mans_mandant\r\n    WHERE mans_mandant = @Mandant\r\n";
			_SqlSpeichereMandantenstammdaten = "UPDATE dbo.mans \r\n                                                    SET mans_gwv_betrag = @GwvBetrag,\r\n                                                        mans_gwv_rabatt_prozent = @GwvRabattProzent,\r\n                                                        mans_gwv_rabatt_reduziert_prozent = @GwvRabattReduziertProzent,\r\n                                                        mans_gwv_redgru = @GwvRedgru,\r\n                                                        mans_editor = @Editor,\r\n                                                        mans_editdat = GETDATE()\r\n                                                  WHERE mans_mandant = @Mandant";
		}

		/// <summary>
		/// Copies onto the given element the display names that only _SqlSelectAlleMitBezeichnung
		/// returns. The column names read here must stay in step with the names and aliases in that
		/// query, and the element is modified in place as well as returned.
		/// </summary>
		protected override GlobaleDefinitionen.Mans _AktualisiereDatenobjektAus(IDataRecord datensatz, GlobaleDefinitionen.Mans element)
		{
			element.vere_bez = _ErmittleWert<string>(datensatz, "vere_bez");
			element.spra_bez = _ErmittleWert<string>(datensatz, "spra_bez");
			element.land_bez = _ErmittleWert<string>(datensatz, "land_bez");
			element.waer_bez_hauswaer = _ErmittleWert<string>(datensatz, "waer_bez_hauswaer");
			element.waer_bez_waer2 = _ErmittleWert<string>(datensatz, "waer_bez_waer2");
			element.mand_kurz = _ErmittleWert<string>(datensatz, "mand_kurz");
			return element;
		}

		public GlobaleDefinitionen.Mans HoleStandardwerteMitBezeichnung(GlobaleDefinitionen.ServerParameter parameter)
		{
			// The joined query's only placeholder is @Mandant, and no parameter list is passed
			// here, just the server parameter.
			ObservableCollection<GlobaleDefinitionen.Mans> observableCollection = _FuehreSqlStatementAus(parameter, _SqlSelectAlleMitBezeichnung);
			// When the client has no stored record, an empty new Mans is returned instead of null,
			// so callers always receive an object.
			if (!observableCollection.Any())
			{
				return new GlobaleDefinitionen.Mans();
			}
			return observableCollection.FirstOrDefault();
		}

		public override void Speichere(GlobaleDefinitionen.ServerParameter serverParameter, GlobaleDefinitionen.Mans element)
		{
			// The edit stamp must be set before the base save, because
			// _ErstelleParameterListeFuerSpeicherung takes @MansEditor and @MansEditdat from the
			// element, and both _SqlUpdate and _SqlInsert write those columns.
			_SetzeEditdat(serverParameter, element);
			base.Speichere(serverParameter, element);
		}

		protected override void _SetzeEditdat(GlobaleDefinitionen.ServerParameter serverParameter, GlobaleDefinitionen.Mans element)
		{
			// The stamp changes only when the element is not reported as unchanged, so saving an
			// untouched record keeps its previous editor and date.
			if (!_AbbildungIstNichtgeaendert(element))
			{
				element.mans_editdat = AktuellesDatum();
				// Without a server parameter the editor is recorded as 0, and the value is cast to
				// short to fit mans_editor.
				element.mans_editor = (short)((serverParameter != null) ? serverParameter.Editor : 0);
			}
		}

		/// <summary>
		/// Writes only the gwv fields of the current client's row, choosing the row by
		/// parameter.Mandant, so no Mans element, key check or validation is involved. Any
		/// exception is logged with the user id of the mapper's _ServerParameter field under the
		/// tag "IPOS" and then appended to the current error messages instead of being rethrown.
		/// </summary>
		public void SpeichereGwvMandantenstammdaten(GlobaleDefinitionen.ServerParameter parameter, GlobaleDefinitionen.GwvMandantendaten mandantenstammdaten)
		{
			try
			{
				IDataParameter[] parameterList = _ErstelleGwvParameterListe(parameter, mandantenstammdaten);
				Abfragen.FuehreStatementAus(parameter, _SqlSpeichereMandantenstammdaten, parameterList, CommandType.Text);
			}
			catch (Exception arg)
			{
				LogSchreiber.SchreibeException(arg, _ServerParameter.UserId, "IPOS");
				_ErweitereAktuelleFehlermeldungenUm("Fehler beim speichern der Mandantendaten:\r\n" + arg.Message);
			}
		}

		private IDataParameter[] _ErstelleGwvParameterListe(GlobaleDefinitionen.ServerParameter parameter, GlobaleDefinitionen.GwvMandantendaten mandantenstammdaten)
		{
			// The six names must match the placeholders of _SqlSpeichereMandantenstammdaten;
			// @Mandant and @Editor come from the server parameter, and the rest come from the gwv
			// data.
			return new IDataParameter[6]
			{
				Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
				Abfragen.ErzeugeParameter("@Editor", parameter.Editor),
				Abfragen.ErzeugeParameter("@GwvBetrag", mandantenstammdaten.GwvBetrag),
				Abfragen.ErzeugeParameter("@GwvRabattProzent", mandantenstammdaten.GwvRabattProzent),
				Abfragen.ErzeugeParameter("@GwvRabattReduziertProzent", mandantenstammdaten.GwvRabattReduziertProzent),
				Abfragen.ErzeugeParameter("@GwvRedgru", mandantenstammdaten.GwvRedgru)
			};
		}

		protected override void _DefiniereGenerierteSqlStatements()
		{
			// As in the other generated statements, select-all is restricted to the client in
			// @Mandant, while the single-row statements use @MansMandant taken from the element.
			_SqlSelectAlle = "SELECT * FROM dbo.mans WHERE mans_mandant = @Mandant";
			_SqlSelectEinen = "SELECT * FROM mans WHERE mans_mandant = @MansMandant";
			_SqlDelete = "DELETE FROM mans WHERE mans_mandant = @MansMandant";
			// The UPDATE sets 36 columns and keeps mans_mandant only in its WHERE clause, while
			// the INSERT lists all 37. Both draw from the same 37-entry list built in
			// _ErstelleParameterListeFuerSpeicherung, so adding a column means changing both
			// statements, ErzeugeDatenObjektAus and that list together.
			_SqlUpdate = " UPDATE mans    SET mans_aufs = @MansAufs,        mans_ettyp = @MansEttyp,        mans_land = @MansLand,        mans_spr = @MansSpr,        mans_verein = @MansVerein,        mans_mitg = @MansMitg,        mans_kdwinwa = @MansKdwinwa,        mans_ust_ident = @MansUstIdent,        mans_memo = @MansMemo,        mans_hauswaer = @MansHauswaer,        mans_waer2 = @MansWaer2,        mans_editor = @MansEditor,        mans_editdat = @MansEditdat,        mans_ilnummer = @MansIlnummer,        mans_brief_sitz = @MansBriefSitz,        mans_brief_amtsgericht = @MansBriefAmtsgericht,        mans_brief_hr_nummer = @MansBriefHrNummer,        mans_brief_geschf = @MansBriefGeschf,        mans_key_mans = @MansKeyMans,        mans_brief_banknr = @MansBriefBanknr,        mans_brief_ansart = @MansBriefAnsart,        mans_brief_swiftadresse = @MansBriefSwiftadresse,        mans_brief_firmenlogo = @MansBriefFirmenlogo,        mans_Steuernummer = @MansSteuernummer,        mans_Betriebsfa = @MansBetriebsfa,        mans_Panel_Datum_ab = @MansPanelDatumAb,        mans_Panel_Datum_bis = @MansPanelDatumBis,        mans_Ende_Geschaeftsjahr = @MansEndeGeschaeftsjahr,        mans_VertriebskundenNr = @MansVertriebskundenNr,        mans_deco_concernid = @MansDecoConcernid,        mans_edi_kundennr = @MansEdiKundennr,        mans_ansart_retoure = @MansAnsartRetoure,        mans_gwv_betrag = @MansGwvBetrag,        mans_gwv_rabatt_prozent = @MansGwvRabattProzent,        mans_gwv_rabatt_reduziert_prozent = @MansGwvRabattReduziertProzent,        mans_gwv_redgru = @MansGwvRedgru WHERE mans_mandant = @MansMandant";
			_SqlInsert = "INSERT mans (mans_mandant, mans_aufs, mans_ettyp, mans_land,   mans_spr, mans_verein, mans_mitg, mans_kdwinwa,   mans_ust_ident, mans_memo, mans_hauswaer, mans_waer2,   mans_editor, mans_editdat, mans_ilnummer, mans_brief_sitz,   mans_brief_amtsgericht, mans_brief_hr_nummer, mans_brief_geschf, mans_key_mans,   mans_brief_banknr, mans_brief_ansart, mans_brief_swiftadresse, mans_brief_firmenlogo,   mans_Steuernummer, mans_Betriebsfa, mans_Panel_Datum_ab, mans_Panel_Datum_bis,   mans_Ende_Geschaeftsjahr, mans_VertriebskundenNr, mans_deco_concernid, mans_edi_kundennr,   mans_ansart_retoure, mans_gwv_betrag, mans_gwv_rabatt_prozent, mans_gwv_rabatt_reduziert_prozent,   mans_gwv_redgru) VALUES (@MansMandant, @MansAufs, @MansEttyp, @MansLand,   @MansSpr, @MansVerein, @MansMitg, @MansKdwinwa,   @MansUstIdent, @MansMemo, @MansHauswaer, @MansWaer2,   @MansEditor, @MansEditdat, @MansIlnummer, @MansBriefSitz,   @MansBriefAmtsgericht, @MansBriefHrNummer, @MansBriefGeschf, @MansKeyMans,   @MansBriefBanknr, @MansBriefAnsart, @MansBriefSwiftadresse, @MansBriefFirmenlogo,   @MansSteuernummer, @MansBetriebsfa, @MansPanelDatumAb, @MansPanelDatumBis,   @MansEndeGeschaeftsjahr, @MansVertriebskundenNr, @MansDecoConcernid, @MansEdiKundennr,   @MansAnsartRetoure, @MansGwvBetrag, @MansGwvRabattProzent, @MansGwvRabattReduziertProzent,   @MansGwvRedgru)";
			// Removes the current client's row, keyed by @Mandant like the select-all statement.
			_SqlDeleteFuerFilter = "DELETE FROM mans WHERE mans_mandant = @Mandant";
		}

		protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Mans element)
		{
			// mans_mandant is read as a byte, so only keys 1 to 255 pass this check.
			if (element.mans_mandant <= 0)
			{
				throw new ArgumentException();
			}
		}

		public override GlobaleDefinitionen.Mans ErzeugeDatenObjektAus(IDataRecord datensatz)
		{
			// Column names are passed as they are stored in the table, including mixed-case ones
			// such as mans_Steuernummer that fill lower-case properties. The new object is marked
			// Gespeichert because it mirrors a stored row.
			return new GlobaleDefinitionen.Mans
			{
				mans_mandant = _ErmittleWert<byte>(datensatz, "mans_mandant"),
				mans_aufs = _ErmittleWert<decimal?>(datensatz, "mans_aufs"),
				mans_ettyp = _ErmittleWert<string>(datensatz, "mans_ettyp"),
				mans_land = _ErmittleWert<string>(datensatz, "mans_land"),
				mans_spr = _ErmittleWert<string>(datensatz, "mans_spr"),
				mans_verein = _ErmittleWert<string>(datensatz, "mans_verein"),
				mans_mitg = _ErmittleWert<string>(datensatz, "mans_mitg"),
				mans_kdwinwa = _ErmittleWert<string>(datensatz, "mans_kdwinwa"),
				mans_ust_ident = _ErmittleWert<string>(datensatz, "mans_ust_ident"),
				mans_memo = _ErmittleWert<string>(datensatz, "mans_memo"),
				mans_hauswaer = _ErmittleWert<string>(datensatz, "mans_hauswaer"),
				mans_waer2 = _ErmittleWert<string>(datensatz, "mans_waer2"),
				mans_editor = _ErmittleWert<short>(datensatz, "mans_editor"),
				mans_editdat = _ErmittleWert<DateTime>(datensatz, "mans_editdat"),
				mans_ilnummer = _ErmittleWert<string>(datensatz, "mans_ilnummer"),
				mans_brief_sitz = _ErmittleWert<string>(datensatz, "mans_brief_sitz"),
				mans_brief_amtsgericht = _ErmittleWert<string>(datensatz, "mans_brief_amtsgericht"),
				mans_brief_hr_nummer = _ErmittleWert<string>(datensatz, "mans_brief_hr_nummer"),
				mans_brief_geschf = _ErmittleWert<string>(datensatz, "mans_brief_geschf"),
				mans_key_mans = _ErmittleWert<int>(datensatz, "mans_key_mans"),
				mans_brief_banknr = _ErmittleWert<int?>(datensatz, "mans_brief_banknr"),
				mans_brief_ansart = _ErmittleWert<short?>(datensatz, "mans_brief_ansart"),
				mans_brief_swiftadresse = _ErmittleWert<string>(datensatz, "mans_brief_swiftadresse"),
				mans_brief_firmenlogo = _ErmittleWert<string>(datensatz, "mans_brief_firmenlogo"),
				mans_steuernummer = _ErmittleWert<string>(datensatz, "mans_Steuernummer"),
				mans_betriebsfa = _ErmittleWert<string>(datensatz, "mans_Betriebsfa"),
				mans_panel_datum_ab = _ErmittleWert<DateTime?>(datensatz, "mans_Panel_Datum_ab"),
				mans_panel_datum_bis = _ErmittleWert<DateTime?>(datensatz, "mans_Panel_Datum_bis"),
				mans_ende_geschaeftsjahr = _ErmittleWert<string>(datensatz, "mans_Ende_Geschaeftsjahr"),
				mans_vertriebskundennr = _ErmittleWert<string>(datensatz, "mans_VertriebskundenNr"),
				mans_deco_concernid = _ErmittleWert<decimal>(datensatz, "mans_deco_concernid"),
				mans_edi_kundennr = _ErmittleWert<string>(datensatz, "mans_edi_kundennr"),
				mans_ansart_retoure = _ErmittleWert<short?>(datensatz, "mans_ansart_retoure"),
				mans_gwv_betrag = _ErmittleWert<decimal>(datensatz, "mans_gwv_betrag"),
				mans_gwv_rabatt_prozent = _ErmittleWert<decimal>(datensatz, "mans_gwv_rabatt_prozent"),
				mans_gwv_rabatt_reduziert_prozent = _ErmittleWert<decimal>(datensatz, "mans_gwv_rabatt_reduziert_prozent"),
				mans_gwv_redgru = _ErmittleWert<string>(datensatz, "mans_gwv_redgru"),
				Status = GlobaleDefinitionen.ElementStatus.Gespeichert
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Mans element)
		{
			// Every name here must match a placeholder in both _SqlInsert and _SqlUpdate; the list
			// has 37 entries, one per inserted column.
			return new IDataParameter[37]
			{
				Abfragen.ErzeugeParameter("@MansMandant", element.mans_mandant),
				Abfragen.ErzeugeParameter("@MansAufs", element.mans_aufs),
				Abfragen.ErzeugeParameter("@MansEttyp", element.mans_ettyp),
				Abfragen.ErzeugeParameter("@MansLand", element.mans_land),
				Abfragen.ErzeugeParameter("@MansSpr", element.mans_spr),
				Abfragen.ErzeugeParameter("@MansVerein", element.mans_verein),
				Abfragen.ErzeugeParameter("@MansMitg", element.mans_mitg),
				Abfragen.ErzeugeParameter("@MansKdwinwa", element.mans_kdwinwa),
				Abfragen.ErzeugeParameter("@MansUstIdent", element.mans_ust_ident),
				Abfragen.ErzeugeParameter("@MansMemo", element.mans_memo),
				Abfragen.ErzeugeParameter("@MansHauswaer", element.mans_hauswaer),
				Abfragen.ErzeugeParameter("@MansWaer2", element.mans_waer2),
				Abfragen.ErzeugeParameter("@MansEditor", element.mans_editor),
				Abfragen.ErzeugeParameter("@MansEditdat", element.mans_editdat),
				Abfragen.ErzeugeParameter("@MansIlnummer", element.mans_ilnummer),
				Abfragen.ErzeugeParameter("@MansBriefSitz", element.mans_brief_sitz),
				Abfragen.ErzeugeParameter("@MansBriefAmtsgericht", element.mans_brief_amtsgericht),
				Abfragen.ErzeugeParameter("@MansBriefHrNummer", element.mans_brief_hr_nummer),
				Abfragen.ErzeugeParameter("@MansBriefGeschf", element.mans_brief_geschf),
				Abfragen.ErzeugeParameter("@MansKeyMans", element.mans_key_mans),
				Abfragen.ErzeugeParameter("@MansBriefBanknr", element.mans_brief_banknr),
				Abfragen.ErzeugeParameter("@MansBriefAnsart", element.mans_brief_ansart),
				Abfragen.ErzeugeParameter("@MansBriefSwiftadresse", element.mans_brief_swiftadresse),
				Abfragen.ErzeugeParameter("@MansBriefFirmenlogo", element.mans_brief_firmenlogo),
				Abfragen.ErzeugeParameter("@MansSteuernummer", element.mans_steuernummer),
				Abfragen.ErzeugeParameter("@MansBetriebsfa", element.mans_betriebsfa),
				Abfragen.ErzeugeParameter("@MansPanelDatumAb", element.mans_panel_datum_ab),
				Abfragen.ErzeugeParameter("@MansPanelDatumBis", element.mans_panel_datum_bis),
				Abfragen.ErzeugeParameter("@MansEndeGeschaeftsjahr", element.mans_ende_geschaeftsjahr),
				Abfragen.ErzeugeParameter("@MansVertriebskundenNr", element.mans_vertriebskundennr),
				Abfragen.ErzeugeParameter("@MansDecoConcernid", element.mans_deco_concernid),
				Abfragen.ErzeugeParameter("@MansEdiKundennr", element.mans_edi_kundennr),
				Abfragen.ErzeugeParameter("@MansAnsartRetoure", element.mans_ansart_retoure),
				Abfragen.ErzeugeParameter("@MansGwvBetrag", element.mans_gwv_betrag),
				Abfragen.ErzeugeParameter("@MansGwvRabattProzent", element.mans_gwv_rabatt_prozent),
				Abfragen.ErzeugeParameter("@MansGwvRabattReduziertProzent", element.mans_gwv_rabatt_reduziert_prozent),
				Abfragen.ErzeugeParameter("@MansGwvRedgru", element.mans_gwv_redgru)
			};
		}

		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Mans element)
		{
			// Only the key is needed, matching the single @MansMandant placeholder of _SqlDelete.
			return new IDataParameter[1]
			{
				Abfragen.ErzeugeParameter("@MansMandant", element.mans_mandant)
			};
		}

		protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Mans element)
		{
			// Validation results from MansPruefung are assigned to the current error messages,
			// replacing rather than extending them.
			base.AktuelleFehlermeldungen = new GlobaleDefinitionen.MansPruefung().Pruefe(element);
		}
	}
}
