/*
 * Maps rows of the adre table to Adre objects and back, building each SQL statement it needs as
 * text from column-alias, parameter-name and table-name constants. The two statement-definition
 * overrides fill the statement fields, and the public methods run those statements through
 * base-class helpers with a ServerParameter. Every SELECT, UPDATE and DELETE here limits rows to
 * one adre_mandant. Reading goes through ErzeugeDatenObjektAus, which looks up each column by the
 * alias the SELECTs produce, and _AktualisiereDatenobjektAus adds the description columns that
 * only the joined query supplies. Saving stamps edit date and editor first, then hands over to the
 * base save, with parameter names that match the placeholders written into the INSERT and UPDATE
 * text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using ElvoNex.Tools.DatenbankZugriff;
using GlobaleDefinitionen;

namespace ElvoNex.Datenzugriff
{
  /// <summary>
  /// Data mapper for Adre rows whose key has four parts: adre_typ, adre_key_adre, adre_ansart and
  /// adre_mandant. The UPDATE, the DELETE and the single-row SELECT all match on these four columns
  /// together.
  /// </summary>
  public class AdreMapper : DatenMapper<Adre>, IAdreMapper
  {
    /// <summary>
    /// Column names used both as the value expression in the SELECT lists and as the name
    /// ErzeugeDatenObjektAus reads back. Substituting them unchanged yields "adre_name1 AS
    /// adre_name1" and so on, so the reader always finds its alias.
    /// </summary>
    private const string _PlatzhalterAnreKurz = "anre_Kurz";
    private const string _PlatzhalterAdreMemo = "adre_memo";
    private const string _PlatzhalterAdreName1 = "adre_name1";
    private const string _PlatzhalterAdreName2 = "adre_name2";
    private const string _PlatzhalterAdreStrasse = "adre_strasse";
    private const string _PlatzhalterAdrePofa = "adre_pofa";
    private const string _PlatzhalterAdrePlz = "adre_plz";
    private const string _PlatzhalterAdrePlzPofa = "adre_plzpofa";
    private const string _PlatzhalterAdreOrt = "adre_ort";
    private const string _PlatzhalterAdreTelefon = "adre_telefon";
    private const string _PlatzhalterAdreTelefax = "adre_telefax";
    private const string _PlatzhalterAdreInternet = "adre_internet";
    private const string _PlatzhalterAdreEmail = "adre_email";
    private const string _PlatzhalterAdreTitel = "adre_Titel";
    private const string _PlatzhalterAdreInfix = "adre_infix";
    /// <summary>
    /// Spelled with a capital L, unlike its neighbours; it is referenced under this exact name in
    /// the SELECT builders and in ErzeugeDatenObjektAus.
    /// </summary>
    private const string _PLatzhalterAdrePofaOrt = "adre_pofa_ort";
    private const string _PlatzhalterAdreHausnummer = "adre_Hausnummer";
    private const string _PlatzhalterAdreMobilTel = "adre_Mobiltel";
    private const string _PlatzhalterAdreInitials = "adre_Initials";
    private const string _PlatzhalterAdreFirma = "adre_firma";
    private const string _PlatzhalterAdreFirma2 = "adre_firma2";
    private const string _PlatzhalterAdreSocialMedia1 = "adre_socialmedia1";
    private const string _PlatzhalterAdreSocialMedia2 = "adre_socialmedia2";
    private const string _PlatzhalterAdreSocialMedia3 = "adre_socialmedia3";
    private const string _PlatzhalterAdreGln = "adre_gln";

    /// <summary>
    /// Table names inserted after "dbo." in the statements; the join conditions in the descriptive
    /// SELECT still use literal anre_/land_/anar_ column names.
    /// </summary>
    private const string _PlatzhalterTabelleAdre = "adre";
    private const string _PlatzhalterTabelleAnre = "anre";

    /// <summary>
    /// Parameter names for the non-key columns. Each constant appears twice: in the INSERT/UPDATE
    /// text and in _ErstelleParameterListeFuerSpeicherung. Changing one value therefore changes
    /// both sides together.
    /// </summary>
    private const string _PlatzhalterUpdateAdreMemo = "@AdreMemo";
    private const string _PlatzhalterUpdateAdreName1 = "@AdreName1";
    private const string _PlatzhalterUpdateAdreName2 = "@AdreName2";
    private const string _PlatzhalterUpdateAdreStrasse = "@AdreStrasse";
    private const string _PlatzhalterUpdateAdrePofa = "@AdrePofa";
    private const string _PlatzhalterUpdateAdrePlz = "@AdrePlz";
    private const string _PlatzhalterUpdateAdrePlzPofa = "@AdrePlzpofa";
    private const string _PlatzhalterUpdateAdreOrt = "@AdreOrt";
    private const string _PlatzhalterUpdateAdreTelefon = "@AdreTelefon";
    private const string _PlatzhalterUpdateAdreTelefax = "@AdreTelefax";
    private const string _PlatzhalterUpdateAdreInternet = "@AdreInternet";
    private const string _PlatzhalterUpdateAdreEmail = "@AdreEmail";
    private const string _PlatzhalterUpdateAdreTitel = "@AdreTitel";
    private const string _PlatzhalterUpdateAdreInfix = "@AdreInfix";
    private const string _PlatzhalterUpdateAdrePofaOrt = "@AdrePofaOrt";
    private const string _PlatzhalterUpdateAdreHausnummer = "@AdreHausnummer";
    private const string _PlatzhalterUpdateAdreMobilTel = "@AdreMobiltel";
    private const string _PlatzhalterUpdateAdreInitials = "@AdreInitials";
    private const string _PlatzhalterUpdateAdreFirma = "@AdreFirma";
    private const string _PlatzhalterUpdateAdreFirma2 = "@AdreFirma2";
    private const string _PlatzhalterUpdateAdreSocialMedia1 = "@AdreSocialmedia1";
    private const string _PlatzhalterUpdateAdreSocialMedia2 = "@AdreSocialmedia2";
    private const string _PlatzhalterUpdateAdreSocialMedia3 = "@AdreSocialmedia3";
    private const string _PlatzhalterUpdateAdreGln = "@AdreGln";

    protected string _SqlSelectFuerErsteAdreAnsart;

    /// <summary>
    /// Full address row plus land_bez, anre_Kurz and anar_bez taken from the left-joined land, anre
    /// and anar tables.
    /// </summary>
    protected string _SqlSelectAlleMitBezeichnung;
    /// <summary>
    /// One row per postal code, each with a single place name.
    /// </summary>
    protected string _SqlSelectHoleAlleOrte;

    /// <summary>
    /// Builds the statements that go beyond plain CRUD. The column constants are passed into the
    /// builders instead of being written into the SQL, so a builder called with other expressions
    /// still produces the aliases the reader expects.
    /// </summary>
    protected override void _DefiniereZusaetzlicheSqlStatements()
    {
      // Selects only adre_mandant, one row per address of the mandant, so the result can be
      // counted without loading full rows.
      _SqlSelectKurzliste = _DefiniereSqlKurzlisteStatement(_PlatzhalterTabelleAdre);
      _SqlSelectFuerErsteAdreAnsart = _DefiniereSqlSelectFuerErsteAdreAnsartStatement(_PlatzhalterTabelleAdre);
      _SqlSelectHoleAlleOrte = _DefiniereSqlSelectHoleAlleOrteStatement(_PlatzhalterAdrePlz, _PlatzhalterAdreOrt, _PlatzhalterTabelleAdre);
      // The argument order must match the {0}..{26} indexes in
      // _DefiniereSqlSelectAlleMitBezeichnungStatement: anre_Kurz first, then the 24 adre columns,
      // then the adre table and the anre table.
      _SqlSelectAlleMitBezeichnung = _DefiniereSqlSelectAlleMitBezeichnungStatement(_PlatzhalterAnreKurz,
        _PlatzhalterAdreMemo,
        _PlatzhalterAdreName1,
        _PlatzhalterAdreName2,
        _PlatzhalterAdreStrasse,
        _PlatzhalterAdrePofa,
        _PlatzhalterAdrePlz,
        _PlatzhalterAdrePlzPofa,
        _PlatzhalterAdreOrt,
        _PlatzhalterAdreTelefon,
        _PlatzhalterAdreTelefax,
        _PlatzhalterAdreInternet,
        _PlatzhalterAdreEmail,
        _PlatzhalterAdreTitel,
        _PlatzhalterAdreInfix,
        _PLatzhalterAdrePofaOrt,
        _PlatzhalterAdreHausnummer,
        _PlatzhalterAdreMobilTel,
        _PlatzhalterAdreInitials,
        _PlatzhalterAdreFirma,
        _PlatzhalterAdreFirma2,
        _PlatzhalterAdreSocialMedia1,
        _PlatzhalterAdreSocialMedia2,
        _PlatzhalterAdreSocialMedia3,
        _PlatzhalterAdreGln,
        _PlatzhalterTabelleAdre,
        _PlatzhalterTabelleAnre);
    }

    /// <summary>
    /// Returns the joined SELECT text. Each column parameter becomes a value expression followed by
    /// a fixed alias, so callers may pass expressions while ErzeugeDatenObjektAus and
    /// _AktualisiereDatenobjektAus keep reading the same names.
    /// </summary>
    protected string _DefiniereSqlSelectAlleMitBezeichnungStatement(
      string anreKurz,
      string adreMemo,
      string adreName1,
      string adreName2,
      string adreStrasse,
      string adrePofa,
      string adrePlz,
      string adrePlzPofa,
      string adreOrt,
      string adreTelefon,
      string adreTelefax,
      string adreInternet,
      string adreEmail,
      string adreTitel,
      string adreInfix,
      string adrePofaOrt,
      string adreHausnummer,
      string adreMobilTel,
      string adreInitials,
      string adreFirma,
      string adreFirma2,
      string adreSocialMedia1,
      string adreSocialMedia2,
      string adreSocialMedia3,
      string adreGln,
      string tabelleAdre,
      string tabelleAnre)
    {
      // string.Format replaces {0}..{26} by position, and the SQL has no other braces. Adding a
      // column means inserting a new index and renumbering all later ones, including the two table
      // indexes 25 and 26. The literal token <<PlatzhalterWhere>> has no braces, so it stays in
      // the returned text directly after the mandant condition. The LEFT JOINs keep addresses that
      // have no matching land, anre or anar row; their description columns then come back as NULL.
      return string.Format(@"SELECT land_bez
      ,{0} AS anre_Kurz
      ,anar_bez
      ,adre_typ
      ,adre_key_adre
      ,adre_ansart
      ,adre_mandant
      ,adre_land
      ,{1} AS adre_memo
      ,adre_anrede 
      ,{2} AS adre_name1
      ,{3} AS adre_name2
      ,{4} AS adre_strasse
      ,{5} AS adre_pofa
      ,{6} AS adre_plz
      ,{7} AS adre_plzpofa
      ,{8} AS adre_ort
      ,{9} AS adre_telefon
      ,{10} AS adre_telefax
      ,{11} AS adre_internet 
      ,{12} AS adre_email 
      ,adre_editor
      ,adre_editdat
      ,adre_timestamp
      ,adre_anre
      ,{13} AS adre_Titel 
      ,{14} AS adre_infix
      ,{15} AS adre_pofa_ort
      ,{16} AS adre_Hausnummer
      ,{17} AS adre_Mobiltel
      ,{18} AS adre_Initials
      ,{19} AS adre_firma
      ,adre_kategorie
      ,{20} AS adre_firma2
      ,{21} AS adre_socialmedia1
      ,{22} AS adre_socialmedia2
      ,{23} AS adre_socialmedia3
      ,{24} AS adre_gln
FROM dbo.{25}
LEFT JOIN dbo.land ON land_land = adre_land
LEFT JOIN dbo.{26} ON anre_anre = adre_anre
LEFT JOIN dbo.anar ON anar_ansart = adre_ansart
WHERE adre_mandant = @Mandant
<<PlatzhalterWhere>>",
    anreKurz,
    adreMemo,
    adreName1,
    adreName2,
    adreStrasse,
    adrePofa,
    adrePlz,
    adrePlzPofa,
    adreOrt,
    adreTelefon,
    adreTelefax,
    adreInternet,
    adreEmail,
    adreTitel,
    adreInfix,
    adrePofaOrt,
    adreHausnummer,
    adreMobilTel,
    adreInitials,
    adreFirma,
    adreFirma2,
    adreSocialMedia1,
    adreSocialMedia2,
    adreSocialMedia3,
    adreGln,
    tabelleAdre,
    tabelleAnre);
    }

    /// <summary>
    /// Lists postal codes with one place each. MIN picks the alphabetically smallest place per
    /// code: rows (plz "12345", ort "Bdorf") and (plz "12345", ort "Adorf") give one row
    /// "12345"/"Adorf". The result is sorted by postal code.
    /// </summary>
    protected string _DefiniereSqlSelectHoleAlleOrteStatement(string adrePlz, string adreOrt, string tabelleAdre)
    {
      // The selected expression is {0}, but grouping and ordering use the literal adre_plz column;
      // with the default constant the two are the same column.
      return string.Format(@"
SELECT {0} AS adre_plz,
MIN({1}) AS adre_ort 
FROM dbo.{2} 
WHERE adre_mandant = @Mandant 
GROUP BY adre_plz 
ORDER BY adre_plz", adrePlz, adreOrt, tabelleAdre);
    }

    /// <summary>
    /// TOP 1 with ORDER BY adre_ansart yields the smallest address-type value among all rows that
    /// share the mandant and adre_key_adre, or no row at all.
    /// </summary>
    protected string _DefiniereSqlSelectFuerErsteAdreAnsartStatement(string tabelleAdre)
    {
      return string.Format(@"
SELECT TOP 1 adre_ansart
  FROM dbo.{0} 
 WHERE adre_mandant  = @AdreMandant
   AND adre_key_adre = @AdreKeyAdre
 ORDER BY adre_ansart", tabelleAdre);
    }

    /// <summary>
    /// Only the table name varies; the statement returns one adre_mandant value per row of the
    /// mandant.
    /// </summary>
    protected string _DefiniereSqlKurzlisteStatement(string tabelleAndre)
    {
      return string.Format("SELECT adre_mandant FROM dbo.{0} WHERE adre_mandant = @Mandant", tabelleAndre);
    }

    /// <summary>
    /// Returns the smallest adre_ansart stored for keyAdre under the server parameter's mandant.
    /// For example, rows with ansart 3 and 1 give 1. If no row matches, or the helper returns null,
    /// the result is 0.
    /// </summary>
    public short ErmittleErsteAnsartFuer(ServerParameter serverParameter,
                                         int             keyAdre)
    {
      // Checks the server parameter before serverParameter.Mandant is read in
      // _ErstelleParameterFuer.
      _PruefeServerParameter(serverParameter);
      IDataParameter[] lSqlParameterListe = _ErstelleParameterFuer(serverParameter, keyAdre);
      var lListe = _FuehreSqlStatementAus(serverParameter, lSqlParameterListe, _SqlSelectFuerErsteAdreAnsart);
      // The guard is true only for a non-null, non-empty list, so lListe[0] is always present when
      // it is read.
      if(!_WurdeKeineAnschriftsartErmittelt(lListe))
      {
        return lListe[0].adre_ansart;
      }
      return 0;
    }

    private IDataParameter[] _ErstelleParameterFuer(ServerParameter serverParameter,
                                                    int             keyAdre)
    {
      return new[]
        {
          Abfragen.ErzeugeParameter("@AdreMandant", serverParameter.Mandant),
          Abfragen.ErzeugeParameter("@AdreKeyAdre", keyAdre),
        };
    }

    /// <summary>
    /// Treats null and an empty sequence the same way, so the caller needs one test for both cases.
    /// </summary>
    private bool _WurdeKeineAnschriftsartErmittelt(IEnumerable<Adre> liste)
    {
      return (liste == null) || !liste.Any();
    }

    /// <summary>
    /// Runs the joined SELECT through the base filter helper; the helper receives the SQL text
    /// together with the criteria list.
    /// </summary>
    public ObservableCollection<Adre> HoleAlleMitBezeichnungFuerFilter(ServerParameter      parameter,
                                                                       IList<Filterkriterium> filterkriterien)
    {
      return _HoleAlleFuerFilter(parameter, filterkriterien, _SqlSelectAlleMitBezeichnung);
    }

    public override void Speichere(ServerParameter serverParameter, Adre element)
    {
      _SetzeEditdat(serverParameter, element);
      base.Speichere(serverParameter, element);
    }

    /// <summary>
    /// Every element is stamped before the whole list goes to the base. A null list throws in the
    /// foreach before anything is saved.
    /// </summary>
    public override void SpeichereListe(ServerParameter serverParameter, IList<Adre> elemente)
    {
      foreach(var lAdre in elemente)
      {
        _SetzeEditdat(serverParameter, lAdre);
      }
      base.SpeichereListe(serverParameter, elemente);
    }

    /// <summary>
    /// Fills only the three description fields that come from joined tables. The record must
    /// contain the land_bez, anre_Kurz and anar_bez columns, which _SqlSelectAlleMitBezeichnung
    /// supplies.
    /// </summary>
    protected override Adre _AktualisiereDatenobjektAus(IDataRecord datensatz, Adre element)
    {
      element.land_bez = _ErmittleWert<string>(datensatz, "land_bez");
      element.anre_kurz = _ErmittleWert<string>(datensatz, _PlatzhalterAnreKurz);
      element.anar_bez = _ErmittleWert<string>(datensatz, "anar_bez");
      return element;
    }

    public ObservableCollection<Adre> HoleAlleOrte(ServerParameter serverParameter)
    {
      return _FuehreSqlStatementAus(serverParameter, _SqlSelectHoleAlleOrte);
    }

    /// <summary>
    /// Leaves elements unchanged when _AbbildungIstNichtgeaendert reports true, so loading and
    /// re-saving an untouched row keeps its old editor and date.
    /// </summary>
    protected override void _SetzeEditdat(ServerParameter serverParameter, Adre element)
    {
      if(_AbbildungIstNichtgeaendert(element))
      {
        return;
      }
      element.adre_editdat = AktuellesDatum();
      // A null serverParameter gives editor 0 instead of throwing. The value is narrowed to short
      // to fit adre_editor.
      element.adre_editor = (short)((serverParameter == null) ? 0 : serverParameter.Editor);
    }

    /// <summary>
    /// Defines the standard CRUD statements. SELECT builders receive column constants and the table
    /// last, while the UPDATE and INSERT builders receive the table first, followed by the
    /// parameter-name constants.
    /// </summary>
    protected override void _DefiniereGenerierteSqlStatements()
    {
      // Argument order must match the {0}..{24} indexes of _DefiniereSqlSelectAlleStatement: the
      // 24 columns first, then the table.
      _SqlSelectAlle =
        _DefiniereSqlSelectAlleStatement(_PlatzhalterAdreMemo,
                                              _PlatzhalterAdreName1,
                                              _PlatzhalterAdreName2,
                                              _PlatzhalterAdreStrasse,
                                              _PlatzhalterAdrePofa,
                                              _PlatzhalterAdrePlz,
                                              _PlatzhalterAdrePlzPofa,
                                              _PlatzhalterAdreOrt,
                                              _PlatzhalterAdreTelefon,
                                              _PlatzhalterAdreTelefax,
                                              _PlatzhalterAdreInternet,
                                              _PlatzhalterAdreEmail,
                                              _PlatzhalterAdreTitel,
                                              _PlatzhalterAdreInfix,
                                              _PLatzhalterAdrePofaOrt,
                                              _PlatzhalterAdreHausnummer,
                                              _PlatzhalterAdreMobilTel,
                                              _PlatzhalterAdreInitials,
                                              _PlatzhalterAdreFirma,
                                              _PlatzhalterAdreFirma2,
                                              _PlatzhalterAdreSocialMedia1,
                                              _PlatzhalterAdreSocialMedia2,
                                              _PlatzhalterAdreSocialMedia3,
                                              _PlatzhalterAdreGln,
                                              _PlatzhalterTabelleAdre);
      // Same argument order as for _SqlSelectAlle; the resulting statement differs only in its
      // four-part key condition.
      _SqlSelectEinen =
        _DefiniereSqlSelectEinenStatement(_PlatzhalterAdreMemo,
                                               _PlatzhalterAdreName1,
                                               _PlatzhalterAdreName2,
                                               _PlatzhalterAdreStrasse,
                                               _PlatzhalterAdrePofa,
                                               _PlatzhalterAdrePlz,
                                               _PlatzhalterAdrePlzPofa,
                                               _PlatzhalterAdreOrt,
                                               _PlatzhalterAdreTelefon,
                                               _PlatzhalterAdreTelefax,
                                               _PlatzhalterAdreInternet,
                                               _PlatzhalterAdreEmail,
                                               _PlatzhalterAdreTitel,
                                               _PlatzhalterAdreInfix,
                                               _PLatzhalterAdrePofaOrt,
                                               _PlatzhalterAdreHausnummer,
                                               _PlatzhalterAdreMobilTel,
                                               _PlatzhalterAdreInitials,
                                               _PlatzhalterAdreFirma,
                                               _PlatzhalterAdreFirma2,
                                               _PlatzhalterAdreSocialMedia1,
                                               _PlatzhalterAdreSocialMedia2,
                                               _PlatzhalterAdreSocialMedia3,
                                               _PlatzhalterAdreGln,
                                               _PlatzhalterTabelleAdre);
      _SqlDelete = _DefiniereSqlDeleteStatement(_PlatzhalterTabelleAdre);
    // The table comes first here because the UPDATE builder uses {0} for the table and {1}..{24}
    // for the parameter names.
    _SqlUpdate = _DefiniereSqlUpdateStatement(_PlatzhalterTabelleAdre,
                                                   _PlatzhalterUpdateAdreMemo,
                                                   _PlatzhalterUpdateAdreName1,
                                                   _PlatzhalterUpdateAdreName2,
                                                   _PlatzhalterUpdateAdreStrasse,
                                                   _PlatzhalterUpdateAdrePofa,
                                                   _PlatzhalterUpdateAdrePlz,
                                                   _PlatzhalterUpdateAdrePlzPofa,
                                                   _PlatzhalterUpdateAdreOrt,
                                                   _PlatzhalterUpdateAdreTelefon,
                                                   _PlatzhalterUpdateAdreTelefax,
                                                   _PlatzhalterUpdateAdreInternet,
                                                   _PlatzhalterUpdateAdreEmail,
                                                   _PlatzhalterUpdateAdreTitel,
                                                   _PlatzhalterUpdateAdreInfix,
                                                   _PlatzhalterUpdateAdrePofaOrt,
                                                   _PlatzhalterUpdateAdreHausnummer,
                                                   _PlatzhalterUpdateAdreMobilTel,
                                                   _PlatzhalterUpdateAdreInitials,
                                                   _PlatzhalterUpdateAdreFirma,
                                                   _PlatzhalterUpdateAdreFirma2,
                                                   _PlatzhalterUpdateAdreSocialMedia1,
                                                   _PlatzhalterUpdateAdreSocialMedia2,
                                                   _PlatzhalterUpdateAdreSocialMedia3,
                                                   _PlatzhalterUpdateAdreGln);
      // Uses the same parameter-name constants as the UPDATE, so one parameter list from
      // _ErstelleParameterListeFuerSpeicherung fits both statements.
      _SqlInsert = _DefiniereSqlInsertStatement(_PlatzhalterTabelleAdre,
                                                    _PlatzhalterUpdateAdreMemo,
                                                    _PlatzhalterUpdateAdreName1,
                                                    _PlatzhalterUpdateAdreName2,
                                                    _PlatzhalterUpdateAdreStrasse,
                                                    _PlatzhalterUpdateAdrePofa,
                                                    _PlatzhalterUpdateAdrePlz,
                                                    _PlatzhalterUpdateAdrePlzPofa,
                                                    _PlatzhalterUpdateAdreOrt,
                                                    _PlatzhalterUpdateAdreTelefon,
                                                    _PlatzhalterUpdateAdreTelefax,
                                                    _PlatzhalterUpdateAdreInternet,
                                                    _PlatzhalterUpdateAdreEmail,
                                                    _PlatzhalterUpdateAdreTitel,
                                                    _PlatzhalterUpdateAdreInfix,
                                                    _PlatzhalterUpdateAdrePofaOrt,
                                                    _PlatzhalterUpdateAdreHausnummer,
                                                    _PlatzhalterUpdateAdreMobilTel,
                                                    _PlatzhalterUpdateAdreInitials,
                                                    _PlatzhalterUpdateAdreFirma,
                                                    _PlatzhalterUpdateAdreFirma2,
                                                    _PlatzhalterUpdateAdreSocialMedia1,
                                                    _PlatzhalterUpdateAdreSocialMedia2,
                                                    _PlatzhalterUpdateAdreSocialMedia3,
                                                    _PlatzhalterUpdateAdreGln);
      // Removes every adre row of the mandant in one statement, without a key condition.
      _SqlDeleteFuerFilter = _DefiniereSqlDeleteFuerFilterStatement(_PlatzhalterTabelleAdre);
    }

    protected string _DefiniereSqlDeleteFuerFilterStatement(string tabelleAdre)
    {
      return string.Format("DELETE FROM dbo.{0} WHERE adre_mandant = @Mandant", tabelleAdre);
    }

    /// <summary>
    /// Returns INSERT text in which the 24 non-key values are the passed parameter names, while
    /// key, land, anrede, editor, editdat, anre and kategorie use fixed parameter names.
    /// </summary>
    protected string _DefiniereSqlInsertStatement(
      string tabelleAdre,
      string adreMemo,
      string adreName1,
      string adreName2,
      string adreStrasse,
      string adrePofa,
      string adrePlz,
      string adrePlzPofa,
      string adreOrt,
      string adreTelefon,
      string adreTelefax,
      string adreInternet,
      string adreEmail,
      string adreTitel,
      string adreInfix,
      string adrePofaOrt,
      string adreHausnummer,
      string adreMobilTel,
      string adreInitials,
      string adreFirma,
      string adreFirma2,
      string adreSocialMedia1,
      string adreSocialMedia2,
      string adreSocialMedia3,
      string adreGln)
    {
      // The column list and the VALUES list must stay in the same order, 34 entries each. For
      // example, the sixth column, adre_memo, takes {1}, which is @AdreMemo with the default
      // constants. Moving a column in one list without the other would store values in the wrong
      // columns.
      return string.Format(@"INSERT dbo.{0}
                        (adre_typ, adre_key_adre, adre_ansart, adre_mandant, 
                         adre_land, adre_memo, adre_anrede, adre_name1, 
                         adre_name2, adre_strasse, adre_pofa, adre_plz, 
                         adre_plzpofa, adre_ort, adre_telefon, adre_telefax, 
                         adre_internet, adre_email, adre_editor, adre_editdat, 
                         adre_anre, adre_Titel, adre_infix, adre_pofa_ort, 
                         adre_Hausnummer, adre_Mobiltel, adre_Initials, adre_firma, 
                         adre_kategorie, adre_firma2, adre_socialmedia1, adre_socialmedia2, 
                         adre_socialmedia3, adre_gln)
                        VALUES (@AdreTyp, 
                                @AdreKeyAdre,
                                @AdreAnsart, 
                                @AdreMandant, 
                                @AdreLand, 
                                {1}, 
                                @AdreAnrede, 
                                {2}, 
                                {3}, 
                                {4}, 
                                {5}, 
                                {6}, 
                                {7}, 
                                {8}, 
                                {9}, 
                                {10}, 
                                {11}, 
                                {12}, 
                                @AdreEditor, 
                                @AdreEditdat, 
                                @AdreAnre,
                                {13}, 
                                {14}, 
                                {15}, 
                                {16}, 
                                {17}, 
                                {18}, 
                                {19}, 
                                @AdreKategorie, 
                                {20}, 
                                {21}, 
                                {22}, 
                                {23},
                                {24})",
                           tabelleAdre,
                           adreMemo,
                           adreName1,
                           adreName2,
                           adreStrasse,
                           adrePofa,
                           adrePlz,
                           adrePlzPofa,
                           adreOrt,
                           adreTelefon,
                           adreTelefax,
                           adreInternet,
                           adreEmail,
                           adreTitel,
                           adreInfix,
                           adrePofaOrt,
                           adreHausnummer,
                           adreMobilTel,
                           adreInitials,
                           adreFirma,
                           adreFirma2,
                           adreSocialMedia1,
                           adreSocialMedia2,
                           adreSocialMedia3,
                           adreGln);
    }

    /// <summary>
    /// Returns UPDATE text that changes every non-key column of one row identified by its four key
    /// parameters. The key columns themselves are never changed by this statement.
    /// </summary>
    protected string _DefiniereSqlUpdateStatement(
      string tabelleAdre,
      string adreMemo,
      string adreName1,
      string adreName2,
      string adreStrasse,
      string adrePofa,
      string adrePlz,
      string adrePlzPofa,
      string adreOrt,
      string adreTelefon,
      string adreTelefax,
      string adreInternet,
      string adreEmail,
      string adreTitel,
      string adreInfix,
      string adrePofaOrt,
      string adreHausnummer,
      string adreMobilTel,
      string adreInitials,
      string adreFirma,
      string adreFirma2,
      string adreSocialMedia1,
      string adreSocialMedia2,
      string adreSocialMedia3,
      string adreGln)
    {
      // The 30 SET entries plus the 4 WHERE parameters reference the same 34 names as the INSERT,
      // so the shared parameter list binds every placeholder. If a row with these keys does not
      // exist, the statement changes nothing.
      return string.Format(@"UPDATE {0}
                   SET adre_land = @AdreLand,
                       adre_memo = {1},
                       adre_anrede = @AdreAnrede,
                       adre_name1 = {2},
                       adre_name2 = {3},
                       adre_strasse = {4},
                       adre_pofa = {5},
                       adre_plz = {6},
                       adre_plzpofa = {7},
                       adre_ort = {8},
                       adre_telefon = {9},
                       adre_telefax = {10},
                       adre_internet = {11},
                       adre_email = {12},
                       adre_editor = @AdreEditor,
                       adre_editdat = @AdreEditdat,
                       adre_anre = @AdreAnre,
                       adre_titel = {13},
                       adre_infix = {14},
                       adre_pofa_ort = {15},
                       adre_hausnummer = {16},
                       adre_mobiltel = {17},
                       adre_initials = {18},
                       adre_firma = {19},
                       adre_kategorie = @AdreKategorie,
                       adre_firma2 = {20},
                       adre_socialmedia1 = {21},
                       adre_socialmedia2 = {22},
                       adre_socialmedia3 = {23},
                       adre_gln = {24}
                 WHERE adre_typ = @AdreTyp
                   AND adre_ansart = @AdreAnsart
                   AND adre_key_adre = @AdreKeyAdre
                   AND adre_mandant = @AdreMandant",
    tabelleAdre,
    adreMemo,
    adreName1,
    adreName2,
    adreStrasse,
    adrePofa,
    adrePlz,
    adrePlzPofa,
    adreOrt,
    adreTelefon,
    adreTelefax,
    adreInternet,
    adreEmail,
    adreTitel,
    adreInfix,
    adrePofaOrt,
    adreHausnummer,
    adreMobilTel,
    adreInitials,
    adreFirma,
    adreFirma2,
    adreSocialMedia1,
    adreSocialMedia2,
    adreSocialMedia3,
    adreGln);
    }

    /// <summary>
    /// Deletes at most the rows matching all four key parts. The key values come from
    /// _ErstelleParameterListeFuerLoeschung under the same four names.
    /// </summary>
    protected string _DefiniereSqlDeleteStatement(string tabelleAdre)
    {
      return string.Format(@"DELETE FROM dbo.{0} WHERE adre_typ = @AdreTyp " +
                                                     "  AND adre_key_adre = @AdreKeyAdre " +
                                                     "  AND adre_ansart = @AdreAnsart " +
                                                     "  AND adre_mandant = @AdreMandant",
                           tabelleAdre);
    }

    /// <summary>
    /// Returns the single-row SELECT. Its column list and aliases match
    /// _DefiniereSqlSelectAlleStatement, so both results can be read by ErzeugeDatenObjektAus.
    /// </summary>
    protected string _DefiniereSqlSelectEinenStatement(
      string adreMemo,
      string adreName1,
      string adreName2,
      string adreStrasse,
      string adrePofa,
      string adrePlz,
      string adrePlzPofa,
      string adreOrt,
      string adreTelefon,
      string adreTelefax,
      string adreInternet,
      string adreEmail,
      string adreTitel,
      string adreInfix,
      string adrePofaOrt,
      string adreHausnummer,
      string adreMobilTel,
      string adreInitials,
      string adreFirma,
      string adreFirma2,
      string adreSocialMedia1,
      string adreSocialMedia2,
      string adreSocialMedia3,
      string adreGln,
      string tabelleAdre)
    {
      // Index 24 is the table here, because the column arguments start at {0}. This differs from
      // the joined SELECT, where {0} is anre_Kurz. The <<PlatzhalterWhere>> token follows the four
      // key conditions.
      return string.Format(@"SELECT adre_typ
      ,adre_key_adre
      ,adre_ansart
      ,adre_mandant
      ,adre_land
      ,{0} AS adre_memo
      ,adre_anrede 
      ,{1} AS adre_name1
      ,{2} AS adre_name2
      ,{3} AS adre_strasse
      ,{4} AS adre_pofa
      ,{5} AS adre_plz
      ,{6} AS adre_plzpofa
      ,{7} AS adre_ort
      ,{8} AS adre_telefon
      ,{9} AS adre_telefax
      ,{10} AS adre_internet 
      ,{11} AS adre_email 
      ,adre_editor
      ,adre_editdat
      ,adre_timestamp
      ,adre_anre
      ,{12} AS adre_Titel 
      ,{13} AS adre_infix
      ,{14} AS adre_pofa_ort
      ,{15} AS adre_Hausnummer
      ,{16} AS adre_Mobiltel
      ,{17} AS adre_Initials
      ,{18} AS adre_firma
      ,adre_kategorie
      ,{19} AS adre_firma2
      ,{20} AS adre_socialmedia1
      ,{21} AS adre_socialmedia2
      ,{22} AS adre_socialmedia3
      ,{23} AS adre_gln
FROM dbo.{24}
WHERE adre_typ = @AdreTyp
  AND adre_key_adre = @AdreKeyAdre
  AND adre_ansart = @AdreAnsart
  AND adre_mandant = @AdreMandant
<<PlatzhalterWhere>>",
    	adreMemo,
    	adreName1,
    	adreName2,
    	adreStrasse,
    	adrePofa,
    	adrePlz,
    	adrePlzPofa,
    	adreOrt,
    	adreTelefon,
    	adreTelefax,
    	adreInternet,
    	adreEmail,
    	adreTitel,
    	adreInfix,
    	adrePofaOrt,
    	adreHausnummer,
    	adreMobilTel,
    	adreInitials,
    	adreFirma,
    	adreFirma2,
    	adreSocialMedia1,
    	adreSocialMedia2,
    	adreSocialMedia3,
    	adreGln,
    	tabelleAdre);
    }
    /// <summary>
    /// Returns the SELECT for all rows of the mandant without joins, so the land_bez, anre_Kurz and
    /// anar_bez columns are not in its result.
    /// </summary>
    protected string _DefiniereSqlSelectAlleStatement(
      string adreMemo,
      string adreName1,
      string adreName2,
      string adreStrasse,
      string adrePofa,
      string adrePlz,
      string adrePlzPofa,
      string adreOrt,
      string adreTelefon,
      string adreTelefax,
      string adreInternet,
      string adreEmail,
      string adreTitel,
      string adreInfix,
      string adrePofaOrt,
      string adreHausnummer,
      string adreMobilTel,
      string adreInitials,
      string adreFirma,
      string adreFirma2,
      string adreSocialMedia1,
      string adreSocialMedia2,
      string adreSocialMedia3,
      string adreGln,
      string tabelleAdre)
    {
      // The {n} indexes follow the same order as in _DefiniereSqlSelectEinenStatement; keep both
      // in step when a column is added.
      return string.Format(@"SELECT adre_typ
      ,adre_key_adre
      ,adre_ansart
      ,adre_mandant
      ,adre_land
      ,{0} AS adre_memo
      ,adre_anrede 
      ,{1} AS adre_name1
      ,{2} AS adre_name2
      ,{3} AS adre_strasse
      ,{4} AS adre_pofa
      ,{5} AS adre_plz
      ,{6} AS adre_plzpofa
      ,{7} AS adre_ort
      ,{8} AS adre_telefon
      ,{9} AS adre_telefax
      ,{10} AS adre_internet 
      ,{11} AS adre_email 
      ,adre_editor
      ,adre_editdat
      ,adre_timestamp
      ,adre_anre
      ,{12} AS adre_Titel 
      ,{13} AS adre_infix
      ,{14} AS adre_pofa_ort
      ,{15} AS adre_Hausnummer
      ,{16} AS adre_Mobiltel
      ,{17} AS adre_Initials
      ,{18} AS adre_firma
      ,adre_kategorie
      ,{19} AS adre_firma2
      ,{20} AS adre_socialmedia1
      ,{21} AS adre_socialmedia2
      ,{22} AS adre_socialmedia3
      ,{23} AS adre_gln
FROM dbo.{24} WHERE adre_mandant = @Mandant
<<PlatzhalterWhere>>",
        adreMemo,
        adreName1,
        adreName2,
        adreStrasse, 
        adrePofa,
        adrePlz,
        adrePlzPofa,
        adreOrt,
        adreTelefon,
        adreTelefax,
        adreInternet,
        adreEmail,
        adreTitel,
        adreInfix,
        adrePofaOrt,
        adreHausnummer,
        adreMobilTel,
        adreInitials,
        adreFirma,
        adreFirma2,
        adreSocialMedia1,
        adreSocialMedia2,
        adreSocialMedia3,
        adreGln,
        tabelleAdre);
    }


    /// <summary>
    /// Rejects an element whose adre_typ, adre_ansart or adre_mandant is zero or negative. For
    /// example, typ 1, ansart 0 and mandant 1 throws an ArgumentException without a message.
    /// adre_key_adre is not tested, so 0 passes.
    /// </summary>
    protected override void _PruefeSchluesselFelder(Adre element)
    {
      if((element.adre_typ <= 0) || (element.adre_ansart <= 0) || (element.adre_mandant <= 0))
      {
        throw new ArgumentException();
      }
    }

    /// <summary>
    /// Builds a new Adre from a record of one of the adre SELECTs. Fields with a constant are read
    /// by their alias, and the rest by the fixed column name. The generic types (byte, int, short,
    /// decimal, DateTime) fix how each column is converted.
    /// </summary>
    public override Adre ErzeugeDatenObjektAus(IDataRecord datensatz)
    {
      var lAdre = new Adre();
      lAdre.adre_typ = _ErmittleWert<byte>(datensatz, "adre_typ");
      lAdre.adre_key_adre = _ErmittleWert<int>(datensatz, "adre_key_adre");
      lAdre.adre_ansart = _ErmittleWert<short>(datensatz, "adre_ansart");
      lAdre.adre_mandant = _ErmittleWert<byte>(datensatz, "adre_mandant");
      lAdre.adre_land = _ErmittleWert<string>(datensatz, "adre_land");
      lAdre.adre_memo = _ErmittleWert<string>(datensatz, _PlatzhalterAdreMemo);
      lAdre.adre_anrede = _ErmittleWert<string>(datensatz, "adre_anrede");
      lAdre.adre_name1 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreName1);
      lAdre.adre_name2 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreName2);
      lAdre.adre_strasse = _ErmittleWert<string>(datensatz, _PlatzhalterAdreStrasse);
      lAdre.adre_pofa = _ErmittleWert<string>(datensatz, _PlatzhalterAdrePofa);
      lAdre.adre_plz = _ErmittleWert<string>(datensatz, _PlatzhalterAdrePlz);
      lAdre.adre_plzpofa = _ErmittleWert<string>(datensatz, _PlatzhalterAdrePlzPofa);
      lAdre.adre_ort = _ErmittleWert<string>(datensatz, _PlatzhalterAdreOrt);
      lAdre.adre_telefon = _ErmittleWert<string>(datensatz, _PlatzhalterAdreTelefon);
      lAdre.adre_telefax = _ErmittleWert<string>(datensatz, _PlatzhalterAdreTelefax);
      lAdre.adre_internet = _ErmittleWert<string>(datensatz, _PlatzhalterAdreInternet);
      lAdre.adre_email = _ErmittleWert<string>(datensatz, _PlatzhalterAdreEmail);
      lAdre.adre_editor = _ErmittleWert<short>(datensatz, "adre_editor");
      lAdre.adre_editdat = _ErmittleWert<DateTime>(datensatz, "adre_editdat");
      lAdre.adre_anre = _ErmittleWert<decimal>(datensatz, "adre_anre");
      lAdre.adre_titel = _ErmittleWert<string>(datensatz, _PlatzhalterAdreTitel);
      lAdre.adre_infix = _ErmittleWert<string>(datensatz, _PlatzhalterAdreInfix);
      lAdre.adre_pofa_ort = _ErmittleWert<string>(datensatz, _PLatzhalterAdrePofaOrt);
      lAdre.adre_hausnummer = _ErmittleWert<string>(datensatz, _PlatzhalterAdreHausnummer);
      lAdre.adre_mobiltel = _ErmittleWert<string>(datensatz, _PlatzhalterAdreMobilTel);
      lAdre.adre_initials = _ErmittleWert<string>(datensatz, _PlatzhalterAdreInitials);
      lAdre.adre_firma = _ErmittleWert<string>(datensatz, _PlatzhalterAdreFirma);
      lAdre.adre_kategorie = _ErmittleWert<byte>(datensatz, "adre_kategorie");
      lAdre.adre_firma2 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreFirma2);
      lAdre.adre_socialmedia1 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreSocialMedia1);
      lAdre.adre_socialmedia2 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreSocialMedia2);
      lAdre.adre_socialmedia3 = _ErmittleWert<string>(datensatz, _PlatzhalterAdreSocialMedia3);
      lAdre.adre_gln = _ErmittleWert<string>(datensatz, _PlatzhalterAdreGln);
      // A freshly read object is marked unchanged. _SetzeEditdat can then tell it apart from one
      // that has been edited since loading.
      lAdre.Status = ElementStatus.Unveraendert;
      return lAdre;
    }

    /// <summary>
    /// One parameter per column of the INSERT, 34 in all. The same list serves the UPDATE, whose
    /// SET and WHERE parts use these names. Every @ name written into either statement must appear
    /// here, or the statement fails for an unbound parameter.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(Adre element)
    {
      return new[]
        {
          Abfragen.ErzeugeParameter("@AdreTyp", element.adre_typ),
          Abfragen.ErzeugeParameter("@AdreKeyAdre", element.adre_key_adre),
          Abfragen.ErzeugeParameter("@AdreAnsart", element.adre_ansart),
          Abfragen.ErzeugeParameter("@AdreMandant", element.adre_mandant),
          Abfragen.ErzeugeParameter("@AdreLand", element.adre_land),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreMemo, element.adre_memo),
          Abfragen.ErzeugeParameter("@AdreAnrede", element.adre_anrede),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreName1, element.adre_name1),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreName2, element.adre_name2),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreStrasse, element.adre_strasse),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdrePofa, element.adre_pofa),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdrePlz, element.adre_plz),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdrePlzPofa, element.adre_plzpofa),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreOrt, element.adre_ort),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreTelefon, element.adre_telefon),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreTelefax, element.adre_telefax),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreInternet, element.adre_internet),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreEmail, element.adre_email),
          Abfragen.ErzeugeParameter("@AdreEditor", element.adre_editor),
          Abfragen.ErzeugeParameter("@AdreEditdat", element.adre_editdat),
          Abfragen.ErzeugeParameter("@AdreAnre", element.adre_anre),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreTitel, element.adre_titel),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreInfix, element.adre_infix),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdrePofaOrt, element.adre_pofa_ort),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreHausnummer, element.adre_hausnummer),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreMobilTel, element.adre_mobiltel),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreInitials, element.adre_initials),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreFirma, element.adre_firma),
          Abfragen.ErzeugeParameter("@AdreKategorie", element.adre_kategorie),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreFirma2, element.adre_firma2),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreSocialMedia1, element.adre_socialmedia1),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreSocialMedia2, element.adre_socialmedia2),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreSocialMedia3, element.adre_socialmedia3),
          Abfragen.ErzeugeParameter(_PlatzhalterUpdateAdreGln, element.adre_gln)
        };
    }

    /// <summary>
    /// Only the four key parts are passed, matching the WHERE of _SqlDelete exactly.
    /// </summary>
    protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(Adre element)
    {
      return new[]
             {
               Abfragen.ErzeugeParameter("@AdreTyp", element.adre_typ),
               Abfragen.ErzeugeParameter("@AdreKeyAdre", element.adre_key_adre),
               Abfragen.ErzeugeParameter("@AdreAnsart", element.adre_ansart),
               Abfragen.ErzeugeParameter("@AdreMandant", element.adre_mandant)
             };
    }

    /// <summary>
    /// Each call creates a new AdrePruefung and replaces AktuelleFehlermeldungen with its result
    /// for this element, so messages from an earlier element are not kept.
    /// </summary>
    protected override void _SetzeAktuelleFehlermeldungenFuer(Adre element)
    {
      AktuelleFehlermeldungen = new AdrePruefung().Pruefe(element);
    }


  }

}
