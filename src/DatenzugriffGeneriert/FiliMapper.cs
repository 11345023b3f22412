/*
 * Reads, writes and looks up branch rows of table dbo.fili, always limited to one tenant through
 * fili_mandant, and maps each row to a Fili object and back to command parameters. The generated
 * statements and the extra joined select are stored in fields that the two _Definiere… overrides
 * fill; the query methods either pass one of these strings to the inherited helpers or build a
 * statement of their own. HoleFuerIln stores the server parameters in _AktuelleServerParameter,
 * because _ErstelleParameterListe takes the tenant from that field and not from an argument.
 * ErzeugeDatenObjektAus builds the base object, and _AktualisiereDatenobjektAus adds the
 * description columns that only the joined select returns.
 */
using ElvoNex.Datenzugriff;
using GlobaleDefinitionen;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff {
	/// <summary>
	/// Mapper zur Behandlung der Datenzugriffe auf die Tabelle fili
	/// </summary>
	public class FiliMapper : DatenMapper<Fili>, IFiliMapper {
		/// <summary>
		/// Keeps only rows with a nonzero key that are not soft-deleted (fili_deldat empty);
		/// parameter names match _ErstelleParameterListe.
		/// </summary>
		private const string _SelectFuerIln = @"SELECT * FROM dbo.fili WHERE fili_mandant = @FiliMandant AND fili_ilnummer = @FiliIln AND fili_key_fili <> 0 AND fili_deldat IS NULL";
		/// <summary>
		/// ISNULL inside MAX counts a branch without a number as 0; for numbers 3, NULL and 7 the
		/// result is 7. The alias fili_fili lets the single value land in Fili.fili_fili.
		/// </summary>
		private const string _SqlSelectMaxFiliNr = "SELECT MAX(ISNULL(fili_fili, 0)) AS fili_fili FROM dbo.fili WHERE fili_mandant = @Mandant";
		/// <summary>
		/// The {0} slot takes a table name inside square brackets, and ORDER BY 1 sorts by
		/// fili_fili. Because of the LEFT JOIN, rows with no matching branch also pass the
		/// fili_deldat IS NULL test, since their fili_deldat is NULL.
		/// </summary>
		private const string _SqlHoleFiliFiliAusTempTab =
		  "\r\nSELECT DISTINCT fili_fili \r\n" +
		  "  FROM dbo.[{0}] \r\n" +
		  "       LEFT JOIN dbo.fili ON data_key_fili = fili_key_fili \r\n" +
		  " WHERE data_key_fili <> 0 \r\n" +
		  "   AND fili_deldat IS NULL ORDER BY 1";
		/// <summary>
		/// Unlike _SqlSelectAlle this has no fili_deldat condition, so soft-deleted branches are
		/// returned as well.
		/// </summary>
		private const string _SqlSelectAlleInklusiveGeloeschte = @"SELECT * FROM dbo.fili WHERE fili_mandant = @Mandant ";

		/// <summary>
		/// Set by HoleFuerIln and read by _ErstelleParameterListe; it stays null until HoleFuerIln
		/// has run once.
		/// </summary>
		private ServerParameter _AktuelleServerParameter;
		/// <summary>
		/// Stays null until _DefiniereZusaetzlicheSqlStatements has run, and
		/// HoleAlleMitBezeichnungFuerFilter passes it on unchanged.
		/// </summary>
		private string _SqlSelectAlleMitBezeichnung;
		/// <summary>
		/// Returns the distinct branch numbers that the rows of a given table refer to through
		/// data_key_fili, sorted in ascending order; the result is an empty list, not null, when
		/// nothing is found.
		/// </summary>
		public IList<decimal> ErmittelFiliFiliUeber(ServerParameter serverParameter, string temptab) {
			List<decimal> filialen = new List<decimal>();
			// Null becomes an empty name, and each ] is doubled so the name cannot close the
			// bracket early: "a]b" becomes dbo.[a]]b].
			ObservableCollection<Fili> erg = _FuehreSqlStatementAus(serverParameter, string.Format(_SqlHoleFiliFiliAusTempTab, (temptab ?? string.Empty).Replace("]", "]]")));

			if (erg == null || !erg.Any()) {
				return filialen;
			}

			// Copies only the branch numbers, in the order the query returned them.
			filialen.AddRange(erg.Select(fili => fili.fili_fili));
			return filialen;
		}

		/// <summary>
		/// Holt eine Liste aller Filialen anhand der gegebenen ILNummer
		/// </summary>
		public IList<Fili> HoleFuerIln(ServerParameter serverParameter, string iln) {
			// Must come before _ErstelleParameterListe, which reads the tenant from this field.
			_AktuelleServerParameter = serverParameter;
			// The SQL already leaves out key 0, so the check below can only drop rows with a
			// negative key.
			IList<Fili> filialen = _HoleElementeFuer(serverParameter, _SelectFuerIln, _ErstelleParameterListe(iln));
			// With keys 5 and -3 the result is the row with key 5 only; a single match is returned
			// as it is, even with key -3, and a null list is returned as null.
			if (_EsGibtMehrAlsEinePassendeFiliale(filialen)) {
				return filialen.Where(x => x.fili_key_fili > 0).ToList();
			}
			else {
				return filialen;
			}
		}

		/// <summary>
		/// Führt den Datenzugriff und die Erzeugung der Daten für die Tabelle Filiale durch
		/// </summary>
		/// <param name="parameter">Datenumgebung</param>
		/// <returns>Liste der gefundenen Einträge</returns>
		public IList<Fili> HoleSortierteKurzlisteDerFilialen(ServerParameter parameter) {
			// Overwrites the shared _SqlSelectKurzliste field just before the inherited call, so
			// the statement stays in that field afterwards.
			_SqlSelectKurzliste = @"SELECT fili_key_fili, fili_fili, fili_kurz FROM dbo.fili WHERE fili_mandant = @Mandant ORDER BY fili_fili";
			return base.HoleKurzliste(parameter);
		}

		/// <summary>
		/// Führt den Datenzugriff und die Erzeugung der Daten für die Tabelle Filiale durch
		/// </summary>
		/// <param name="parameter">Datenumgebung</param>
		/// <param name="filterkriterien">Liste mit Filterkriterien</param>
		/// <returns>Liste der gefundenen Einträge</returns>
		public IList<Fili> HoleKurzlisteDerFilialenMitFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien) {
			// The token <<PlatzhalterWhere>> sits between the tenant condition and ORDER BY; how
			// it is replaced depends on _HoleAlleFuerFilter.
			return _HoleAlleFuerFilter(parameter, filterkriterien, "SELECT fili_key_fili, fili_fili, fili_kurz FROM dbo.fili WHERE fili_mandant = @Mandant <<PlatzhalterWhere>> ORDER BY fili_fili");
		}

		/// <summary>
		/// Returns 0 when the statement yields no rows at all.
		/// </summary>
		public decimal ErmittleMaxFilialnummer(ServerParameter parameter) {
			ObservableCollection<Fili> erg = _FuehreSqlStatementAus(parameter, _SqlSelectMaxFiliNr);

			return erg == null || !erg.Any() ? 0 : erg[0].fili_fili;
		}

		public ObservableCollection<Fili> HoleAlleMitBezeichnungFuerFilter(ServerParameter parameter, IList<Filterkriterium> filterkriterien) {
			// Depends on _DefiniereZusaetzlicheSqlStatements having filled the field first.
			return _HoleAlleFuerFilter(parameter, filterkriterien, _SqlSelectAlleMitBezeichnung);
		}

		/// <summary>
		/// Virtual, so a derived mapper can change how rows are selected, including soft-deleted
		/// ones.
		/// </summary>
		public virtual ObservableCollection<Fili> HoleAlleInklusiveGeloeschteFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien) {
			return _HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleInklusiveGeloeschte);
		}

		protected override void _DefiniereZusaetzlicheSqlStatements() {
			// Each LEFT JOIN keeps the branch when no match exists, leaving the description empty,
			// and each is limited to the same tenant. dbo.waer is joined twice under the aliases
			// leit and zusatz, so both currency names come back as separate columns, LeitWaehrung
			// and ZusatzWaehrung.
			_SqlSelectAlleMitBezeichnung =
"\r\nSELECT land_bez, spra_bez, vere_bez, prae_bez, prae_ab, prae_bis, leit.waer_bez as LeitWaehrung, zusatz.waer_bez as ZusatzWaehrung, fili.* \r\n" +
"    FROM dbo.fili \r\n" +
"    LEFT JOIN dbo.waer leit ON leit.waer_waer = fili_leitwaer AND leit.waer_mandant = @Mandant\r\n" +
"    LEFT JOIN dbo.waer zusatz ON zusatz.waer_waer = fili_waer AND zusatz.waer_mandant = @Mandant\r\n" +
"    LEFT JOIN dbo.land ON land_land = fili_land AND land_mandant = @Mandant\r\n" +
"    LEFT JOIN dbo.spra ON spra_spr = fili_spr AND spra_mandant = @Mandant\r\n" +
"    LEFT JOIN dbo.vere ON vere_verein = fili_verein AND vere_mandant = @Mandant\r\n" +
"    LEFT JOIN dbo.prae ON prae_praemie = fili_praemie AND prae_mandant = @Mandant\r\n" +
"WHERE fili_mandant = @Mandant\r\n";
		}

		/// <summary>
		/// Reads the extra columns by the aliases of _SqlSelectAlleMitBezeichnung, so a renamed
		/// alias there must be renamed here too.
		/// </summary>
		protected override Fili _AktualisiereDatenobjektAus(IDataRecord datensatz, Fili element) {
			element.land_bez = _ErmittleWert<string>(datensatz, "land_bez");
			element.spra_bez = _ErmittleWert<string>(datensatz, "spra_bez");
			element.vere_bez = _ErmittleWert<string>(datensatz, "vere_bez");
			element.prae_bez = _ErmittleWert<string>(datensatz, "prae_bez");
			element.prae_ab = _ErmittleWert<DateTime?>(datensatz, "prae_ab");
			element.prae_bis = _ErmittleWert<DateTime?>(datensatz, "prae_bis");
			element.waer_bez = _ErmittleWert<string>(datensatz, "LeitWaehrung");
			element.waer_zusatz_bez = _ErmittleWert<string>(datensatz, "ZusatzWaehrung");
			return element;
		}

		/// <summary>
		/// A null list counts as no match, so HoleFuerIln returns it unchanged.
		/// </summary>
		private static bool _EsGibtMehrAlsEinePassendeFiliale(IList<Fili> filialen) {
			return filialen != null && filialen.Count > 1;
		}

		/// <summary>
		/// Throws NullReferenceException if _AktuelleServerParameter has not been set by
		/// HoleFuerIln.
		/// </summary>
		protected IDataParameter[] _ErstelleParameterListe(string iln) {
			return new IDataParameter[] {
				Abfragen.ErzeugeParameter("@FiliMandant", _AktuelleServerParameter.Mandant),
				Abfragen.ErzeugeParameter("@FiliIln", iln)
			};
		}

		#region Von System generierte Methoden

		protected override void _DefiniereGenerierteSqlStatements() {
			// Leaves out soft-deleted branches, while _SqlSelectEinen below finds a branch by key
			// even when it has been deleted.
			_SqlSelectAlle = @"SELECT * FROM dbo.fili WHERE fili_mandant = @Mandant AND fili_deldat IS NULL";
			_SqlSelectEinen = "SELECT * FROM dbo.fili WHERE fili_mandant = @FiliMandant " +
"  AND fili_key_fili = @FiliKeyFili";
			// Removes the row physically; the soft deletion instead sets fili_deldat through
			// _SqlUpdate.
			_SqlDelete = "DELETE FROM dbo.fili WHERE fili_mandant = @FiliMandant " +
"  AND fili_key_fili = @FiliKeyFili";
			// Tenant and key appear only in the WHERE clause, so an update cannot move a row to
			// another key or tenant.
			_SqlUpdate = " UPDATE dbo.fili " +
"   SET fili_spr = @FiliSpr, " +
"       fili_fili = @FiliFili, " +
"       fili_kurz = @FiliKurz, " +
"       fili_aufs = @FiliAufs, " +
"       fili_ettyp = @FiliEttyp, " +
"       fili_verein = @FiliVerein, " +
"       fili_mitg = @FiliMitg, " +
"       fili_ust_ident = @FiliUstIdent, " +
"       fili_memo = @FiliMemo, " +
"       fili_leitwaer = @FiliLeitwaer, " +
"       fili_waer = @FiliWaer, " +
"       fili_ztlg = @FiliZtlg, " +
"       fili_fiagr = @FiliFiagr, " +
"       fili_ges_flaeche = @FiliGesFlaeche, " +
"       fili_ver_flaeche = @FiliVerFlaeche, " +
"       fili_aktiv = @FiliAktiv, " +
"       fili_land = @FiliLand, " +
"       fili_hpztlg = @FiliHpztlg, " +
"       fili_ztlg_figr = @FiliZtlgFigr, " +
"       fili_editor = @FiliEditor, " +
"       fili_editdat = @FiliEditdat, " +
"       fili_ilnummer = @FiliIlnummer, " +
"       fili_direktliefer = @FiliDirektliefer, " +
"       fili_Steuernummer = @FiliSteuernummer, " +
"       fili_Betriebsfa = @FiliBetriebsfa, " +
"       fili_praemie = @FiliPraemie, " +
"       fili_praedat = @FiliPraedat, " +
"       fili_Anlagedatum = @FiliAnlagedatum, " +
"       fili_deleditor = @FiliDeleditor, " +
"       fili_deldat = @FiliDeldat, " +
"       fili_Datev_Kost1 = @FiliDatevKost1, " +
"       fili_Datev_Kost2 = @FiliDatevKost2, " +
"       fili_figr = @FiliFigr, " +
"       fili_efnet_status = @FiliEfnetStatus, " +
"       fili_Etikettendruck = @FiliEtikettendruck, " +
"       fili_deco_relationid = @FiliDecoRelationid, " +
"       fili_deco_storeid = @FiliDecoStoreid, " +
"       fili_deco_gebe = @FiliDecoGebe, " +
"       fili_ansart_retoure = @FiliAnsartRetoure, " +
"       fili_kommissionslager = @FiliKommissionslager, " +
"       fili_onlinefiliale = @FiliOnlinefiliale" +
" WHERE fili_mandant = @FiliMandant " +
"  AND fili_key_fili = @FiliKeyFili";
			// The insert and the update take the same parameter array from
			// _ErstelleParameterListeFuerSpeicherung, so each @name here must also exist there.
			_SqlInsert = "INSERT dbo.fili " +
"(fili_mandant, fili_key_fili, fili_spr, fili_fili, " +
"  fili_kurz, fili_aufs, fili_ettyp, fili_verein, " +
"  fili_mitg, fili_ust_ident, fili_memo, fili_leitwaer, " +
"  fili_waer, fili_ztlg, fili_fiagr, fili_ges_flaeche, " +
"  fili_ver_flaeche, fili_aktiv, fili_land, fili_hpztlg, " +
"  fili_ztlg_figr, fili_editor, fili_editdat, fili_ilnummer, " +
"  fili_direktliefer, fili_Steuernummer, fili_Betriebsfa, fili_praemie, " +
"  fili_praedat, fili_Anlagedatum, fili_deleditor, fili_deldat, " +
"  fili_Datev_Kost1, fili_Datev_Kost2, fili_figr, fili_efnet_status, " +
"  fili_Etikettendruck, fili_deco_relationid, fili_deco_storeid, fili_deco_gebe, " +
"  fili_ansart_retoure, fili_kommissionslager, fili_onlinefiliale) " +
"VALUES " +
"(@FiliMandant, @FiliKeyFili, @FiliSpr, @FiliFili, " +
"  @FiliKurz, @FiliAufs, @FiliEttyp, @FiliVerein, " +
"  @FiliMitg, @FiliUstIdent, @FiliMemo, @FiliLeitwaer, " +
"  @FiliWaer, @FiliZtlg, @FiliFiagr, @FiliGesFlaeche, " +
"  @FiliVerFlaeche, @FiliAktiv, @FiliLand, @FiliHpztlg, " +
"  @FiliZtlgFigr, @FiliEditor, @FiliEditdat, @FiliIlnummer, " +
"  @FiliDirektliefer, @FiliSteuernummer, @FiliBetriebsfa, @FiliPraemie, " +
"  @FiliPraedat, @FiliAnlagedatum, @FiliDeleditor, @FiliDeldat, " +
"  @FiliDatevKost1, @FiliDatevKost2, @FiliFigr, @FiliEfnetStatus, " +
"  @FiliEtikettendruck, @FiliDecoRelationid, @FiliDecoStoreid, @FiliDecoGebe, " +
"  @FiliAnsartRetoure, @FiliKommissionslager, @FiliOnlinefiliale)";
			// Its only condition is the tenant and fili_deldat IS NULL, so within the tenant it
			// affects only rows that are not soft-deleted.
			_SqlDeleteFuerFilter = @"DELETE FROM fili WHERE fili_mandant = @Mandant AND fili_deldat IS NULL";
		}

		/// <summary>
		/// Only the tenant is checked; fili_key_fili is not tested here.
		/// </summary>
		protected override void _PruefeSchluesselFelder(Fili element) {
			if (element.fili_mandant <= 0) {
				throw new ArgumentException();
			}
		}

		/// <summary>
		/// Column names keep their database spelling, for example fili_Steuernummer, while the
		/// properties are all lowercase; columns that can be NULL are read as Nullable types.
		/// </summary>
		public override Fili ErzeugeDatenObjektAus(System.Data.IDataRecord datensatz) {
			Fili element = new Fili();
			element.fili_mandant = _ErmittleWert<byte>(datensatz, "fili_mandant");
			element.fili_key_fili = _ErmittleWert<Int32>(datensatz, "fili_key_fili");
			element.fili_spr = _ErmittleWert<string>(datensatz, "fili_spr");
			element.fili_fili = _ErmittleWert<decimal>(datensatz, "fili_fili");
			element.fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz");
			element.fili_aufs = _ErmittleWert<Nullable<decimal>>(datensatz, "fili_aufs");
			element.fili_ettyp = _ErmittleWert<string>(datensatz, "fili_ettyp");
			element.fili_verein = _ErmittleWert<string>(datensatz, "fili_verein");
			element.fili_mitg = _ErmittleWert<string>(datensatz, "fili_mitg");
			element.fili_ust_ident = _ErmittleWert<string>(datensatz, "fili_ust_ident");
			element.fili_memo = _ErmittleWert<string>(datensatz, "fili_memo");
			element.fili_leitwaer = _ErmittleWert<string>(datensatz, "fili_leitwaer");
			element.fili_waer = _ErmittleWert<string>(datensatz, "fili_waer");
			element.fili_ztlg = _ErmittleWert<Nullable<bool>>(datensatz, "fili_ztlg");
			element.fili_fiagr = _ErmittleWert<string>(datensatz, "fili_fiagr");
			element.fili_ges_flaeche = _ErmittleWert<Nullable<decimal>>(datensatz, "fili_ges_flaeche");
			element.fili_ver_flaeche = _ErmittleWert<Nullable<decimal>>(datensatz, "fili_ver_flaeche");
			element.fili_aktiv = _ErmittleWert<Nullable<bool>>(datensatz, "fili_aktiv");
			element.fili_land = _ErmittleWert<string>(datensatz, "fili_land");
			element.fili_hpztlg = _ErmittleWert<Nullable<bool>>(datensatz, "fili_hpztlg");
			element.fili_ztlg_figr = _ErmittleWert<string>(datensatz, "fili_ztlg_figr");
			element.fili_editor = _ErmittleWert<short>(datensatz, "fili_editor");
			element.fili_editdat = _ErmittleWert<DateTime>(datensatz, "fili_editdat");
			element.fili_ilnummer = _ErmittleWert<string>(datensatz, "fili_ilnummer");
			element.fili_direktliefer = _ErmittleWert<Nullable<bool>>(datensatz, "fili_direktliefer");
			element.fili_steuernummer = _ErmittleWert<string>(datensatz, "fili_Steuernummer");
			element.fili_betriebsfa = _ErmittleWert<string>(datensatz, "fili_Betriebsfa");
			element.fili_praemie = _ErmittleWert<string>(datensatz, "fili_praemie");
			element.fili_praedat = _ErmittleWert<Nullable<DateTime>>(datensatz, "fili_praedat");
			element.fili_anlagedatum = _ErmittleWert<DateTime>(datensatz, "fili_Anlagedatum");
			element.fili_deleditor = _ErmittleWert<Nullable<short>>(datensatz, "fili_deleditor");
			element.fili_deldat = _ErmittleWert<Nullable<DateTime>>(datensatz, "fili_deldat");
			element.fili_datev_kost1 = _ErmittleWert<string>(datensatz, "fili_Datev_Kost1");
			element.fili_datev_kost2 = _ErmittleWert<string>(datensatz, "fili_Datev_Kost2");
			element.fili_figr = _ErmittleWert<string>(datensatz, "fili_figr");
			element.fili_efnet_status = _ErmittleWert<Int16>(datensatz, "fili_efnet_status");
			element.fili_etikettendruck = _ErmittleWert<Nullable<bool>>(datensatz, "fili_Etikettendruck");
			element.fili_deco_relationid = _ErmittleWert<decimal>(datensatz, "fili_deco_relationid");
			element.fili_deco_storeid = _ErmittleWert<decimal>(datensatz, "fili_deco_storeid");
			element.fili_deco_gebe = _ErmittleWert<byte>(datensatz, "fili_deco_gebe");
			element.fili_ansart_retoure = _ErmittleWert<Nullable<short>>(datensatz, "fili_ansart_retoure");
			element.fili_kommissionslager = _ErmittleWert<bool>(datensatz, "fili_kommissionslager");
			element.fili_onlinefiliale = _ErmittleWert<bool>(datensatz, "fili_onlinefiliale");
			// Set after every field has been filled, so a freshly read element leaves the mapper
			// as unchanged.
			element.Status = ElementStatus.Unveraendert;
			return element;
		}

		/// <summary>
		/// Covers every parameter of both _SqlInsert and _SqlUpdate, including tenant and key,
		/// which the update uses only in its WHERE clause.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Fili element) {
			return new IDataParameter[] {
				Abfragen.ErzeugeParameter("@FiliMandant", element.fili_mandant),
				Abfragen.ErzeugeParameter("@FiliKeyFili", element.fili_key_fili),
				Abfragen.ErzeugeParameter("@FiliSpr", element.fili_spr),
				Abfragen.ErzeugeParameter("@FiliFili", element.fili_fili),
				Abfragen.ErzeugeParameter("@FiliKurz", element.fili_kurz),
				Abfragen.ErzeugeParameter("@FiliAufs", element.fili_aufs),
				Abfragen.ErzeugeParameter("@FiliEttyp", element.fili_ettyp),
				Abfragen.ErzeugeParameter("@FiliVerein", element.fili_verein),
				Abfragen.ErzeugeParameter("@FiliMitg", element.fili_mitg),
				Abfragen.ErzeugeParameter("@FiliUstIdent", element.fili_ust_ident),
				Abfragen.ErzeugeParameter("@FiliMemo", element.fili_memo),
				Abfragen.ErzeugeParameter("@FiliLeitwaer", element.fili_leitwaer),
				Abfragen.ErzeugeParameter("@FiliWaer", element.fili_waer),
				Abfragen.ErzeugeParameter("@FiliZtlg", element.fili_ztlg),
				Abfragen.ErzeugeParameter("@FiliFiagr", element.fili_fiagr),
				Abfragen.ErzeugeParameter("@FiliGesFlaeche", element.fili_ges_flaeche),
				Abfragen.ErzeugeParameter("@FiliVerFlaeche", element.fili_ver_flaeche),
				Abfragen.ErzeugeParameter("@FiliAktiv", element.fili_aktiv),
				Abfragen.ErzeugeParameter("@FiliLand", element.fili_land),
				Abfragen.ErzeugeParameter("@FiliHpztlg", element.fili_hpztlg),
				Abfragen.ErzeugeParameter("@FiliZtlgFigr", element.fili_ztlg_figr),
				Abfragen.ErzeugeParameter("@FiliEditor", element.fili_editor),
				Abfragen.ErzeugeParameter("@FiliEditdat", element.fili_editdat),
				Abfragen.ErzeugeParameter("@FiliIlnummer", element.fili_ilnummer),
				Abfragen.ErzeugeParameter("@FiliDirektliefer", element.fili_direktliefer),
				Abfragen.ErzeugeParameter("@FiliSteuernummer", element.fili_steuernummer),
				Abfragen.ErzeugeParameter("@FiliBetriebsfa", element.fili_betriebsfa),
				Abfragen.ErzeugeParameter("@FiliPraemie", element.fili_praemie),
				Abfragen.ErzeugeParameter("@FiliPraedat", element.fili_praedat),
				Abfragen.ErzeugeParameter("@FiliAnlagedatum", element.fili_anlagedatum),
				Abfragen.ErzeugeParameter("@FiliDeleditor", element.fili_deleditor),
				Abfragen.ErzeugeParameter("@FiliDeldat", element.fili_deldat),
				Abfragen.ErzeugeParameter("@FiliDatevKost1", element.fili_datev_kost1),
				Abfragen.ErzeugeParameter("@FiliDatevKost2", element.fili_datev_kost2),
				Abfragen.ErzeugeParameter("@FiliFigr", element.fili_figr),
				Abfragen.ErzeugeParameter("@FiliEfnetStatus", element.fili_efnet_status),
				Abfragen.ErzeugeParameter("@FiliEtikettendruck", element.fili_etikettendruck),
				Abfragen.ErzeugeParameter("@FiliDecoRelationid", element.fili_deco_relationid),
				Abfragen.ErzeugeParameter("@FiliDecoStoreid", element.fili_deco_storeid),
				Abfragen.ErzeugeParameter("@FiliDecoGebe", element.fili_deco_gebe),
				Abfragen.ErzeugeParameter("@FiliAnsartRetoure", element.fili_ansart_retoure),
				Abfragen.ErzeugeParameter("@FiliKommissionslager", element.fili_kommissionslager),
				Abfragen.ErzeugeParameter("@FiliOnlinefiliale", element.fili_onlinefiliale)
			};
		}

		/// <summary>
		/// Gives only the two key parameters used by _SqlDelete.
		/// </summary>
		protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Fili element) {
			return new IDataParameter[] {
				Abfragen.ErzeugeParameter("@FiliMandant", element.fili_mandant),
				Abfragen.ErzeugeParameter("@FiliKeyFili", element.fili_key_fili)
			};
		}

		/// <summary>
		/// Builds a new FiliPruefung for each call and replaces the previous messages completely.
		/// </summary>
		protected override void _SetzeAktuelleFehlermeldungenFuer(Fili element) {
			AktuelleFehlermeldungen = new FiliPruefung().Pruefe(element);
		}

		#endregion Von System generierte Methoden
	}

}
