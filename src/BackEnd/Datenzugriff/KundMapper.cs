/*
 * Maps customer rows of dbo.kund to Kund objects and back for the DatenMapper base class. It
 * builds the SQL texts once into fields, supplies the parameter lists for saving and deleting, and
 * reads each result row into a Kund. The eight free-text columns (short name, memo, card, VAT id
 * and four notes) are not written literally into the statements. They are passed as string.Format
 * arguments, so each builder receives the expression to use for them. The shared column list in
 * _SqlSelectKundStern is built with the generated statements and then concatenated into several
 * additional ones, so it must exist first. HoleMitBezeichnungFuerFilter loads five property labels
 * from options into fields before querying, and the row hook _AktualisiereDatenobjektAus copies
 * them onto the results.
 */
using GlobaleDefinitionen;
using GlobaleDefinitionen.Extensions;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;

namespace ElvoNex.Datenzugriff
{
    public class KundMapper : DatenMapper<GlobaleDefinitionen.Kund>, IKundMapper
    {
        /// <summary>
        /// Option numbers passed to the option mapper in _HoleWertFuerOption to fetch the labels
        /// for customer properties 1 to 5, one number per property in the same order.
        /// </summary>
        private const int _NrTextKundeneigenschaft1 = 700;
        private const int _NrTextKundeneigenschaft2 = 701;
        private const int _NrTextKundeneigenschaft3 = 702;
        private const int _NrTextKundeneigenschaft4 = 703;
        private const int _NrTextKundeneigenschaft5 = 704;

        /// <summary>
        /// These values are passed to the SELECT builders as the expressions for {0} to {7}, and
        /// ErzeugeDatenObjektAus uses them as the names to read. Reading works because each value
        /// equals the alias hard-coded after it in the SELECT text, for example "kund_kurz AS
        /// kund_kurz". Changing a value here without changing that alias would make the read name
        /// and the alias differ.
        /// </summary>
        private const string _PlatzhalterKundKurz = "kund_kurz";
        private const string _PlatzhalterKundMemo = "kund_memo";
        private const string _PlatzhalterKundKundenkarte = "kund_kundenkarte";
        private const string _PlatzhalterKundUstIdent = "kund_USt_Ident";
        private const string _PlatzhalterKundNotiz1 = "Kund_Notiz1";
        private const string _PlatzhalterKundNotiz2 = "Kund_Notiz2";
        private const string _PlatzhalterKundNotiz3 = "Kund_Notiz3";
        private const string _PlatzhalterKundNotiz4 = "Kund_Notiz4";

        /// <summary>
        /// Parameter names formatted into the INSERT and UPDATE texts as the values of the text
        /// columns. _ErstelleParameterListeFuerSpeicherung creates its parameters under these same
        /// constants, so the names in the statements and in the parameter list stay in step.
        /// </summary>
        private const string _PlatzhalterParameterKundKurz = "@KundKurz";
        private const string _PlatzhalterParameterKundMemo = "@KundMemo";
        private const string _PlatzhalterParameterKundKundenkarte = "@KundKundenkarte";
        private const string _PlatzhalterParameterKundUstIdent = "@KundUStIdent";
        private const string _PlatzhalterParameterKundNotiz1 = "@KundNotiz1";
        private const string _PlatzhalterParameterKundNotiz2 = "@KundNotiz2";
        private const string _PlatzhalterParameterKundNotiz3 = "@KundNotiz3";
        private const string _PlatzhalterParameterKundNotiz4 = "@KundNotiz4";

        /// <summary>
        /// Table and column names of the address table. They are formatted into the address and
        /// e-mail lookups as the joined table and the columns to compare.
        /// </summary>
        private const string _PlatzhalterAdreName1 = "adre_name1";
        private const string _PlatzhalterAdreName2 = "adre_name2";
        private const string _PlatzhalterAdreStrasse = "adre_strasse";
        private const string _PlatzhalterAdreHausnummer = "adre_Hausnummer";
        private const string _PlatzhalterAdrePlz = "adre_plz";
        private const string _PlatzhalterAdreOrt = "adre_ort";
        private const string _PlatzhalterAdreEmail = "adre_email";
        private const string _PlatzhalterTabelleAdre = "adre";


        /// <summary>
        /// Labels for customer properties 1 to 5. HoleMitBezeichnungFuerFilter sets them and
        /// _AktualisiereDatenobjektAus copies them onto rows. Being instance fields, they keep the
        /// values of the last call and are null before the first one.
        /// </summary>
        private string _TextKundeneigenschaft1;
        private string _TextKundeneigenschaft2;
        private string _TextKundeneigenschaft3;
        private string _TextKundeneigenschaft4;
        private string _TextKundeneigenschaft5;

        /// <summary>
        /// Statement texts built by the two _Definiere overrides. _SqlSelectKundStern is only a
        /// column list, without SELECT or FROM. _SqlSelectKundStern, _SqlSelectKundeFuerKundenNr
        /// and _SqlSelectDubletten are set with the generated statements; the others are set with
        /// the additional statements.
        /// </summary>
        protected string _SqlSelectMaxKundKund;
        protected string _SelectKundenFuerAdresse;
        protected string _SqlSelectNochOffenenGwvBetrag;
        protected string _SqlSelectKundeFuerKundenNr;
        protected string _SqlSelectKundeFuerEmail;
        protected string _SqlSelectKundStern;
        protected string _SqlSelectKundIstMitarbeiterOderHatOffeneAuswahl;
        protected string _SqlSelectDubletten;
        protected string _SqlSelectAlleMitBezeichnung;

        /// <summary>
        /// Source of the option values for the property labels; only _HoleWertFuerOption uses it.
        /// </summary>
        private readonly IOptiMapper _OptiMapper;

        /// <summary>
        /// Without arguments a new OptiMapper is created; the other constructor accepts any
        /// IOptiMapper implementation instead.
        /// </summary>
        public KundMapper() : this(new OptiMapper())
        {
        }

        public KundMapper(IOptiMapper optiMapper)
        {
            _OptiMapper = optiMapper;
        }

        /// <summary>
        /// The SELECT builders receive the column-name constants, while the INSERT and UPDATE
        /// builders receive the parameter-name constants. _SqlSelectKundStern is assigned first
        /// because later statements concatenate it.
        /// </summary>
        protected override void _DefiniereGenerierteSqlStatements()
        {
            // Pure column list, reused by the search, the address and e-mail lookups, and the list
            // with lookup names.
            _SqlSelectKundStern = _DefiniereSqlSelectKundSternStatement(_PlatzhalterKundKurz,
                                                                        _PlatzhalterKundMemo,
                                                                        _PlatzhalterKundKundenkarte,
                                                                        _PlatzhalterKundUstIdent,
                                                                        _PlatzhalterKundNotiz1,
                                                                        _PlatzhalterKundNotiz2,
                                                                        _PlatzhalterKundNotiz3,
                                                                        _PlatzhalterKundNotiz4);

            _SqlSelectKundeFuerKundenNr = _DefiniereSqlSelectKundeFuerKundenNrStatement(_PlatzhalterKundKurz,
                                                                                        _PlatzhalterKundMemo,
                                                                                        _PlatzhalterKundKundenkarte,
                                                                                        _PlatzhalterKundUstIdent,
                                                                                        _PlatzhalterKundNotiz1,
                                                                                        _PlatzhalterKundNotiz2,
                                                                                        _PlatzhalterKundNotiz3,
                                                                                        _PlatzhalterKundNotiz4);

            _SqlSelectAlle = _DefiniereSqlSelectAlleStatement(_PlatzhalterKundKurz,
                                                              _PlatzhalterKundMemo,
                                                              _PlatzhalterKundKundenkarte,
                                                              _PlatzhalterKundUstIdent,
                                                              _PlatzhalterKundNotiz1,
                                                              _PlatzhalterKundNotiz2,
                                                              _PlatzhalterKundNotiz3,
                                                              _PlatzhalterKundNotiz4);

            _SqlSelectEinen = _DefiniereSqlSelectEinenStatement(_PlatzhalterKundKurz,
                                                                _PlatzhalterKundMemo,
                                                                _PlatzhalterKundKundenkarte,
                                                                _PlatzhalterKundUstIdent,
                                                                _PlatzhalterKundNotiz1,
                                                                _PlatzhalterKundNotiz2,
                                                                _PlatzhalterKundNotiz3,
                                                                _PlatzhalterKundNotiz4);

            // UPDATE and INSERT get parameter names in place of the text columns, so every text
            // value is bound as a parameter and never pasted into the SQL.
            _SqlUpdate = _DefiniereSqlUpdateStatement(_PlatzhalterParameterKundKurz,
                                                      _PlatzhalterParameterKundMemo,
                                                      _PlatzhalterParameterKundKundenkarte,
                                                      _PlatzhalterParameterKundUstIdent,
                                                      _PlatzhalterParameterKundNotiz1,
                                                      _PlatzhalterParameterKundNotiz2,
                                                      _PlatzhalterParameterKundNotiz3,
                                                      _PlatzhalterParameterKundNotiz4);

            _SqlInsert = _DefiniereSqlInsertStatement(_PlatzhalterParameterKundKurz,
                                                      _PlatzhalterParameterKundMemo,
                                                      _PlatzhalterParameterKundKundenkarte,
                                                      _PlatzhalterParameterKundUstIdent,
                                                      _PlatzhalterParameterKundNotiz1,
                                                      _PlatzhalterParameterKundNotiz2,
                                                      _PlatzhalterParameterKundNotiz3,
                                                      _PlatzhalterParameterKundNotiz4);

            // Only the short-name expression varies in the duplicate query; the number column is
            // fixed.
            _SqlSelectDubletten = _DefiniereSqlSelectDublettenStatement(_PlatzhalterKundKurz);
            // Deletes by customer number kund_kund, not by the key kund_key_kund that the UPDATE
            // uses. _ErstelleParameterListeFuerLoeschung supplies exactly @Mandant and @KundKund
            // for it.
            _SqlDelete = @"DELETE FROM dbo.kund WHERE kund_mandant = @Mandant   AND kund_kund = @KundKund";
            // Only the mandant condition appears in this text; as written it matches every
            // customer of the mandant.
            _SqlDeleteFuerFilter = @"DELETE FROM dbo.kund WHERE kund_mandant = @Mandant";
        }

        /// <summary>
        /// The statements built here concatenate _SqlSelectKundStern at the moment they are
        /// created. If it were still null, C# string concatenation would insert an empty string and
        /// the SELECTs would lack their column list. This is why they depend on
        /// _DefiniereGenerierteSqlStatements having run first.
        /// </summary>
        protected override void _DefiniereZusaetzlicheSqlStatements()
        {
            _SqlSelectSuchergebnis = _DefiniereSqlSelectSuchergebnisStatement(_PlatzhalterKundKurz);

            // The table and column names fill the format placeholders; the compared values arrive
            // later as parameters bound in ErmittleKundenFuerAdresse.
            _SelectKundenFuerAdresse = _DefiniereSelectKundenFuerAdresseStatement(_PlatzhalterTabelleAdre,
                                                                                  _PlatzhalterAdreName1,
                                                                                  _PlatzhalterAdreName2,
                                                                                  _PlatzhalterAdreStrasse,
                                                                                  _PlatzhalterAdreHausnummer,
                                                                                  _PlatzhalterAdrePlz,
                                                                                  _PlatzhalterAdreOrt);

            _SqlSelectKundeFuerEmail = _DefiniereSqlSelectKundeFuerEmailStatement(_PlatzhalterTabelleAdre,
                                                                                  _PlatzhalterAdreEmail);

            // Returns only kund_mandant, one row per customer of the mandant.
            _SqlSelectKurzliste = @"SELECT kund_mandant FROM dbo.kund WHERE kund_mandant = @Mandant";

            // Finds the lowest customer number whose successor is not taken. A row k1 qualifies
            // when no k2 of the same mandant has kund_kund = k1 + 1, and MIN picks the smallest
            // such number. Example: numbers 1, 2, 3, 5, 6 give candidates 3 and 6, so the result
            // is 3. With 1, 2, 3 the result is 3, the highest number. Over no rows, MIN yields a
            // single row holding NULL.
            _SqlSelectMaxKundKund = @"
SELECT MIN(ISNULL(k1.kund_kund, 0)) AS kund_kund 
  FROM dbo.kund k1
 WHERE NOT EXISTS (SELECT 1 
                     FROM dbo.kund k2 
					WHERE k2.kund_kund = k1.kund_kund + 1
                      AND k2.kund_mandant = k1.kund_mandant)
   AND k1.kund_mandant = @Mandant";

            // Computes the amount still open for the current year: mans_gwv_betrag minus this
            // customer's kgwv_wert for the year of GETDATE() on the database server. A missing
            // kgwv row counts as 0. Example: 500 minus 120 gives 380, and without a kgwv row the
            // result is 500. Rows exist only for customers with kund_ist_mitarbeiter = 1 and
            // kund_gwv_aktiv = 1. The alias aktuelles_jahr_kgwv_wert puts the value into
            // AktuellesJahrGwv.
            _SqlSelectNochOffenenGwvBetrag = @"
SELECT mans_gwv_betrag - ISNULL(kgwv.kgwv_wert, 0) AS aktuelles_jahr_kgwv_wert
 FROM dbo.kund LEFT OUTER JOIN dbo.kgwv ON kgwv_mandant = kund_mandant 
                                        AND kgwv_key_kund = kund_key_kund 
									    AND kgwv_jahr = DATEPART(YEAR, GETDATE()) 
				LEFT OUTER JOIN dbo.mans ON mans_mandant = kund_mandant
 WHERE kund_mandant = @Mandant  
   AND kund_key_kund = @KundKeyKund
   AND kund_ist_mitarbeiter = 1
   AND kund_gwv_aktiv = 1";

            // The open conditions sit in the LEFT JOIN's ON clause, not in WHERE, so a customer
            // without open awal rows still yields a row with count 0. COUNT(awal_offen) counts
            // only joined rows and is aliased kund_total_menge so that it lands in that property.
            // For example, three matching awal rows give 3. ORDER BY 2 sorts by the count, highest
            // first.
            _SqlSelectKundIstMitarbeiterOderHatOffeneAuswahl = @"
SELECT kund_key_kund, COUNT(awal_offen) AS kund_total_menge, kund_ist_mitarbeiter
 FROM dbo.kund
  LEFT JOIN dbo.awal on awal_mandant = kund_mandant and awal_key_kund = kund_key_kund AND awal_offen > 0 AND awal_menge_offen > 0
   WHERE  kund_mandant = @Mandant  
    AND kund_key_kund = @KundKeyKund
group by kund_key_kund, kund_ist_mitarbeiter
order by 2 desc";

            // Customer list with display names: current-year (aj) and previous-year (lj) kgwv
            // values, language, premium, branch and the five property names. dbo.kube is joined
            // five times, each alias tied to one property column and to kube_statuske 1 to 5. This
            // yields kube1_bez to kube5_bez for _AktualisiereDatenobjektAus. All joins are LEFT,
            // so a missing lookup gives a NULL name but keeps the customer. Unlike _SqlSelectAlle,
            // rows with kund_deldat set are not excluded.
            _SqlSelectAlleMitBezeichnung = @"
SELECT ISNULL(aj.kgwv_wert, 0) AS aktuelles_jahr_kgwv_wert, 
	   ISNULL(lj.kgwv_wert, 0) AS letztes_jahr_kgwv_wert, 
       spra_bez, prae_bez, prae_ab, prae_bis, fili_fili, fili_kurz, 
       a.kube_bez as kube1_bez, b.kube_bez as kube2_bez, c.kube_bez as kube3_bez, d.kube_bez as kube4_bez, e.kube_bez as kube5_bez," + _SqlSelectKundStern +
@"
  FROM dbo.kund
  LEFT OUTER JOIN dbo.kgwv aj ON aj.kgwv_mandant = kund_mandant 
                             AND aj.kgwv_key_kund = kund_key_kund 
 							 AND aj.kgwv_jahr = DATEPART(YEAR, GETDATE()) 
  LEFT OUTER JOIN dbo.kgwv lj ON lj.kgwv_mandant = kund_mandant 
                             AND lj.kgwv_key_kund = kund_key_kund 
 							 AND lj.kgwv_jahr = (DATEPART(YEAR, GETDATE()) - 1 )
  LEFT JOIN dbo.spra ON spra_mandant = kund_mandant AND spra_spr = kund_spr
  LEFT JOIN dbo.prae ON prae_mandant = kund_mandant AND prae_praemie = kund_praemie
  LEFT JOIN dbo.fili ON fili_mandant = kund_mandant AND fili_key_fili = kund_key_fili
  LEFT JOIN dbo.kube a ON a.kube_mandant = kund_mandant AND a.kube_kube = kund_eigenschaft1 AND a.kube_statuske = 1
  LEFT JOIN dbo.kube b ON b.kube_mandant = kund_mandant AND b.kube_kube = kund_eigenschaft2 AND b.kube_statuske = 2
  LEFT JOIN dbo.kube c ON c.kube_mandant = kund_mandant AND c.kube_kube = kund_eigenschaft3 AND c.kube_statuske = 3
  LEFT JOIN dbo.kube d ON d.kube_mandant = kund_mandant AND d.kube_kube = kund_eigenschaft4 AND d.kube_statuske = 4
  LEFT JOIN dbo.kube e ON e.kube_mandant = kund_mandant AND e.kube_kube = kund_eigenschaft5 AND e.kube_statuske = 5
 WHERE kund_mandant = @Mandant";
        }

        protected string _DefiniereSqlSelectDublettenStatement(string parameterKundKurz)
        {
            return $@"
SELECT  kund_kund, 
        {parameterKundKurz} AS kund_kurz
FROM    dbo.kund
WHERE   kund_mandant = @Mandant
AND     kund_key_kund IN (SELECT kudu_alter_key_kund FROM dbo.kudu WHERE kudu_mandant = @Mandant AND kudu_neuer_key_kund = @KeyKund)";
        }

        /// <summary>
        /// Builds the INSERT, where {0} to {7} take the value expressions for the eight text
        /// columns. Column list and VALUES are matched by position, so a new column needs an entry
        /// in both and a parameter in _ErstelleParameterListeFuerSpeicherung. Because the text goes
        /// through string.Format, any literal brace added to it must be doubled, or Format throws a
        /// FormatException.
        /// </summary>
        protected string _DefiniereSqlInsertStatement(string parameterKundKurz,
                                                      string parameterKundMemo,
                                                      string parameterKundKundenkarte,
                                                      string parameterKundUstIdent,
                                                      string parameterKundNotiz1,
                                                      string parameterKundNotiz2,
                                                      string parameterKundNotiz3,
                                                      string parameterKundNotiz4)
        {
            return
                string.Format(
                    @"INSERT kund
                        (kund_mandant, kund_key_kund, kund_spr, kund_kund, 
                         kund_kurz, kund_memo, kund_limit, kund_geb, 
                         kund_kunkarte, kund_zahlungsart, kund_kundenkarte, kund_Rabattsatz, 
                         kund_Rabatt, kund_VerbundNr, kund_editor, kund_editdat, 
                         Kund_Eigenschaft1, Kund_Eigenschaft2, Kund_Eigenschaft3, Kund_Eigenschaft4, 
                         Kund_Eigenschaft5, kund_Anlagedatum, kund_deleditor, kund_deldat, 
                         kund_praemie, kund_praedat, kund_KonzernNr, kund_dat_Erstkauf, 
                         kund_total_Menge, kund_total_Umsatz, kund_USt_Ident, Kund_no_Mailing, 
                         Kund_Eigenschaft1_old, kund_Eigenschaft2_old, kund_Eigenschaft3_old, kund_Eigenschaft4_old, 
                         kund_Eigenschaft5_old, kund_dat_Lastkauf, kund_key_fili, Kund_Notiz1, 
                         Kund_Notiz2, Kund_Notiz3, kund_kinder, kund_fibukonto, 
                         kund_notiz4, kund_ist_mitarbeiter, kund_gwv_aktiv, kund_EmailKassenbon)
                        VALUES (@Mandant, 
                                @KundKeyKund, 
                                @KundSpr, 
                                @KundKund, 
                                {0},
                                {1}, 
                                @KundLimit, 
                                @KundGeb, 
                                @KundKunkarte, 
                                @KundZahlungsart, 
                                {2},
                                @KundRabattsatz, 
                                @KundRabatt, 
                                @KundVerbundNr, 
                                @KundEditor, 
                                @KundEditdat, 
                                @KundEigenschaft1, 
                                @KundEigenschaft2, 
                                @KundEigenschaft3, 
                                @KundEigenschaft4, 
                                @KundEigenschaft5, 
                                @KundAnlagedatum, 
                                @KundDeleditor, 
                                @KundDeldat, 
                                @KundPraemie, 
                                @KundPraedat, 
                                @KundKonzernNr, 
                                @KundDatErstkauf, 
                                @KundTotalMenge, 
                                @KundTotalUmsatz, 
                                {3}, 
                                @KundNoMailing, 
                                @KundEigenschaft1Old, 
                                @KundEigenschaft2Old, 
                                @KundEigenschaft3Old, 
                                @KundEigenschaft4Old, 
                                @KundEigenschaft5Old, 
                                @KundDatLastkauf, 
                                @KundKeyFili, 
                                {4}, 
                                {5}, 
                                {6},
                                @KundKinder, 
                                @KundFibukonto,   
                                {7}, 
                                @KundIstMitarbeiter, 
                                @KundGwvAktiv, @KundEmailKassenbon)",
                    parameterKundKurz,
                    parameterKundMemo,
                    parameterKundKundenkarte,
                    parameterKundUstIdent,
                    parameterKundNotiz1,
                    parameterKundNotiz2,
                    parameterKundNotiz3,
                    parameterKundNotiz4);
        }

        /// <summary>
        /// Builds the UPDATE. The row is located by mandant and kund_key_kund, while kund_kund is
        /// among the overwritten columns, so a changed customer number is saved. Placeholders {0}
        /// to {7} are the text-column values in the same order as in the INSERT, and literal braces
        /// would need doubling here too.
        /// </summary>
        protected string _DefiniereSqlUpdateStatement(string parameterKundKurz,
                                                      string parameterKundMemo,
                                                      string parameterKundKundenkarte,
                                                      string parameterKundUstIdent,
                                                      string parameterKundNotiz1,
                                                      string parameterKundNotiz2,
                                                      string parameterKundNotiz3,
                                                      string parameterKundNotiz4)
        {
            return
                string.Format(
                    @"UPDATE kund
SET kund_kund = @KundKund,
   kund_spr = @KundSpr,
   kund_kurz = {0},
   kund_memo = {1},
   kund_limit = @KundLimit,
   kund_geb = @KundGeb,
   kund_kunkarte = @KundKunkarte,
   kund_zahlungsart = @KundZahlungsart,
   kund_kundenkarte = {2},
   kund_Rabattsatz = @KundRabattsatz,
   kund_Rabatt = @KundRabatt,
   kund_VerbundNr = @KundVerbundNr,
   kund_editor = @KundEditor,
   kund_editdat = @KundEditdat,
   Kund_Eigenschaft1 = @KundEigenschaft1,
   Kund_Eigenschaft2 = @KundEigenschaft2,
   Kund_Eigenschaft3 = @KundEigenschaft3,
   Kund_Eigenschaft4 = @KundEigenschaft4,
   Kund_Eigenschaft5 = @KundEigenschaft5,
   kund_Anlagedatum = @KundAnlagedatum,
   kund_deleditor = @KundDeleditor,
   kund_deldat = @KundDeldat,
   kund_praemie = @KundPraemie,
   kund_praedat = @KundPraedat,
   kund_KonzernNr = @KundKonzernNr,
   kund_dat_Erstkauf = @KundDatErstkauf,
   kund_total_Menge = @KundTotalMenge,
   kund_total_Umsatz = @KundTotalUmsatz,
   kund_USt_Ident = {3},
   Kund_no_Mailing = @KundNoMailing,
   Kund_Eigenschaft1_old = @KundEigenschaft1Old,
   kund_Eigenschaft2_old = @KundEigenschaft2Old,
   kund_Eigenschaft3_old = @KundEigenschaft3Old,
   kund_Eigenschaft4_old = @KundEigenschaft4Old,
   kund_Eigenschaft5_old = @KundEigenschaft5Old,
   kund_dat_Lastkauf = @KundDatLastkauf,
   kund_key_fili = @KundKeyFili,
   Kund_Notiz1 = {4},
   Kund_Notiz2 = {5},
   Kund_Notiz3 = {6},
   kund_kinder = @KundKinder,
   kund_fibukonto = @KundFibukonto,
   kund_notiz4 = {7},
   kund_ist_mitarbeiter = @KundIstMitarbeiter,
   kund_gwv_aktiv = @KundGwvAktiv,
   kund_EmailKassenbon = @KundEmailKassenbon
WHERE kund_mandant = @Mandant
AND kund_key_kund = @KundKeyKund",
                    parameterKundKurz,
                    parameterKundMemo,
                    parameterKundKundenkarte,
                    parameterKundUstIdent,
                    parameterKundNotiz1,
                    parameterKundNotiz2,
                    parameterKundNotiz3,
                    parameterKundNotiz4);
        }

        /// <summary>
        /// Selects one customer by key, with the current-year and previous-year kgwv values joined
        /// in. The &lt;&lt;PlatzhalterWhere&gt;&gt; token contains no braces, so string.Format
        /// leaves it untouched in the returned text. It is not valid SQL, so it has to be replaced
        /// before the statement can run.
        /// </summary>
        protected string _DefiniereSqlSelectEinenStatement(string kundKurz,
                                                           string kundMemo,
                                                           string kundKundenkarte,
                                                           string kundUstIdent,
                                                           string kundNotiz1,
                                                           string kundNotiz2,
                                                           string kundNotiz3,
                                                           string kundNotiz4)
        {
            return string.Format(@"
SELECT ISNULL(aj.kgwv_wert, 0) AS aktuelles_jahr_kgwv_wert, 
	   ISNULL(lj.kgwv_wert, 0) AS letztes_jahr_kgwv_wert,
       kund_mandant,
       kund_key_kund,
       kund_spr,
       kund_kund,
       {0} AS kund_kurz,
       {1} AS kund_memo,
       kund_limit,
       kund_geb,
       kund_kunkarte,
       kund_zahlungsart,
       {2} AS kund_kundenkarte,
       kund_Rabattsatz,
       kund_Rabatt,
       kund_VerbundNr,
       kund_editor,
       kund_editdat,
       kund_timestamp,
       Kund_Eigenschaft1,
       Kund_Eigenschaft2,
       Kund_Eigenschaft3,
       Kund_Eigenschaft4,
       Kund_Eigenschaft5,
       kund_Anlagedatum,
       kund_deleditor,
       kund_deldat,
       kund_praemie,
       kund_praedat,
       kund_KonzernNr,
       kund_dat_Erstkauf,
       kund_total_Menge,
       kund_total_Umsatz,
       {3} AS kund_USt_Ident,
       Kund_no_Mailing,
       Kund_Eigenschaft1_old,
       kund_Eigenschaft2_old,
       kund_Eigenschaft3_old,
       kund_Eigenschaft4_old,
       kund_Eigenschaft5_old,
       kund_dat_Lastkauf,
       kund_key_fili,
       {4} AS Kund_Notiz1,
       {5} AS Kund_Notiz2,
       {6} AS Kund_Notiz3,
       kund_kinder,
       kund_fibukonto,
       {7} AS kund_notiz4,
       kund_ist_mitarbeiter,
       kund_gwv_aktiv,
       kund_EmailKassenbon
 FROM dbo.kund LEFT OUTER JOIN dbo.kgwv aj ON aj.kgwv_mandant = kund_mandant 
                                          AND aj.kgwv_key_kund = kund_key_kund 
									      AND aj.kgwv_jahr = DATEPART(YEAR, GETDATE()) 
			   LEFT OUTER JOIN dbo.kgwv lj ON lj.kgwv_mandant = kund_mandant 
                                          AND lj.kgwv_key_kund = kund_key_kund 
									      AND lj.kgwv_jahr = (DATEPART(YEAR, GETDATE()) - 1 )
 WHERE kund_mandant = @Mandant
   AND kund_key_kund = @KundKeyKund 
<<PlatzhalterWhere>>",
 kundKurz, kundMemo, kundKundenkarte, kundUstIdent, kundNotiz1, kundNotiz2, kundNotiz3, kundNotiz4);
        }

        /// <summary>
        /// Same columns and kgwv joins as the single-row SELECT, but for all customers of the
        /// mandant whose kund_deldat is NULL, so deleted customers are left out. The
        /// &lt;&lt;PlatzhalterWhere&gt;&gt; token is kept in the same way.
        /// </summary>
        protected string _DefiniereSqlSelectAlleStatement(string kundKurz,
                                                          string kundMemo,
                                                          string kundKundenkarte,
                                                          string kundUstIdent,
                                                          string kundNotiz1,
                                                          string kundNotiz2,
                                                          string kundNotiz3,
                                                          string kundNotiz4)
        {
            return string.Format(
                @"SELECT ISNULL(aj.kgwv_wert, 0) AS aktuelles_jahr_kgwv_wert, 
	   ISNULL(lj.kgwv_wert, 0) AS letztes_jahr_kgwv_wert, 
       kund_mandant,
       kund_key_kund,
       kund_spr,
       kund_kund,
       {0} AS kund_kurz,
       {1} AS kund_memo,
       kund_limit,
       kund_geb,
       kund_kunkarte,
       kund_zahlungsart,
       {2} AS kund_kundenkarte,
       kund_Rabattsatz,
       kund_Rabatt,
       kund_VerbundNr,
       kund_editor,
       kund_editdat,
       kund_timestamp,
       Kund_Eigenschaft1,
       Kund_Eigenschaft2,
       Kund_Eigenschaft3,
       Kund_Eigenschaft4,
       Kund_Eigenschaft5,
       kund_Anlagedatum,
       kund_deleditor,
       kund_deldat,
       kund_praemie,
       kund_praedat,
       kund_KonzernNr,
       kund_dat_Erstkauf,
       kund_total_Menge,
       kund_total_Umsatz,
       {3} AS kund_USt_Ident,
       Kund_no_Mailing,
       Kund_Eigenschaft1_old,
       kund_Eigenschaft2_old,
       kund_Eigenschaft3_old,
       kund_Eigenschaft4_old,
       kund_Eigenschaft5_old,
       kund_dat_Lastkauf,
       kund_key_fili,
       {4} AS Kund_Notiz1,
       {5} AS Kund_Notiz2,
       {6} AS Kund_Notiz3,
       kund_kinder,
       kund_fibukonto,
       {7} AS kund_notiz4,
       kund_ist_mitarbeiter,
       kund_gwv_aktiv,
       kund_EmailKassenbon
 FROM dbo.kund LEFT OUTER JOIN dbo.kgwv aj ON aj.kgwv_mandant = kund_mandant 
                                          AND aj.kgwv_key_kund = kund_key_kund 
									      AND aj.kgwv_jahr = DATEPART(YEAR, GETDATE()) 
			   LEFT OUTER JOIN dbo.kgwv lj ON lj.kgwv_mandant = kund_mandant 
                                          AND lj.kgwv_key_kund = kund_key_kund 
									      AND lj.kgwv_jahr = (DATEPART(YEAR, GETDATE()) - 1 )
 WHERE kund_mandant = @Mandant
   AND kund_deldat IS NULL 
<<PlatzhalterWhere>>",
                kundKurz, kundMemo, kundKundenkarte, kundUstIdent, kundNotiz1, kundNotiz2, kundNotiz3, kundNotiz4);
        }

        protected string _DefiniereSqlSelectKundeFuerKundenNrStatement(string kundKurz,
                                                                       string kundMemo,
                                                                       string kundKundenkarte,
                                                                       string kundUstIdent,
                                                                       string kundNotiz1,
                                                                       string kundNotiz2,
                                                                       string kundNotiz3,
                                                                       string kundNotiz4)
        {
            return string.Format(@"
SELECT kund_mandant,
       kund_key_kund,
       kund_spr,
       kund_kund,
       {0} AS kund_kurz,
       {1} AS kund_memo,
       kund_limit,
       kund_geb,
       kund_kunkarte,
       kund_zahlungsart,
       {2} AS kund_kundenkarte,
       kund_Rabattsatz,
       kund_Rabatt,
       kund_VerbundNr,
       kund_editor,
       kund_editdat,
       kund_timestamp,
       Kund_Eigenschaft1,
       Kund_Eigenschaft2,
       Kund_Eigenschaft3,
       Kund_Eigenschaft4,
       Kund_Eigenschaft5,
       kund_Anlagedatum,
       kund_deleditor,
       kund_deldat,
       kund_praemie,
       kund_praedat,
       kund_KonzernNr,
       kund_dat_Erstkauf,
       kund_total_Menge,
       kund_total_Umsatz,
       {3} AS kund_USt_Ident,
       Kund_no_Mailing,
       Kund_Eigenschaft1_old,
       kund_Eigenschaft2_old,
       kund_Eigenschaft3_old,
       kund_Eigenschaft4_old,
       kund_Eigenschaft5_old,
       kund_dat_Lastkauf,
       kund_key_fili,
       {4} AS Kund_Notiz1,
       {5} AS Kund_Notiz2,
       {6} AS Kund_Notiz3,
       kund_kinder,
       kund_fibukonto,
       {7} AS kund_notiz4,
       kund_ist_mitarbeiter,
       kund_gwv_aktiv,
       kund_EmailKassenbon
  FROM dbo.kund
 WHERE kund_mandant = @Mandant
   AND kund_kund = @KundenNr 
",
        kundKurz, kundMemo, kundKundenkarte, kundUstIdent, kundNotiz1, kundNotiz2, kundNotiz3, kundNotiz4);
        }

        /// <summary>
        /// Returns only the customer column list. It starts with a line break and has no SELECT, no
        /// FROM and no trailing comma. Callers can therefore place it directly after "SELECT", or
        /// after other columns ending in a comma, as _SqlSelectAlleMitBezeichnung does.
        /// </summary>
        protected string _DefiniereSqlSelectKundSternStatement(string kundKurz,
                                                               string kundMemo,
                                                               string kundKundenkarte,
                                                               string kundUstIdent,
                                                               string kundNotiz1,
                                                               string kundNotiz2,
                                                               string kundNotiz3,
                                                               string kundNotiz4)
        {
            return string.Format(
                @"
kund_mandant,
       kund_key_kund,
       kund_spr,
       kund_kund,
       {0} AS kund_kurz,
       {1} AS kund_memo,
       kund_limit,
       kund_geb,
       kund_kunkarte,
       kund_zahlungsart,
       {2} AS kund_kundenkarte,
       kund_Rabattsatz,
       kund_Rabatt,
       kund_VerbundNr,
       kund_editor,
       kund_editdat,
       kund_timestamp,
       Kund_Eigenschaft1,
       Kund_Eigenschaft2,
       Kund_Eigenschaft3,
       Kund_Eigenschaft4,
       Kund_Eigenschaft5,
       kund_Anlagedatum,
       kund_deleditor,
       kund_deldat,
       kund_praemie,
       kund_praedat,
       kund_KonzernNr,
       kund_dat_Erstkauf,
       kund_total_Menge,
       kund_total_Umsatz,
       {3} AS kund_USt_Ident,
       Kund_no_Mailing,
       Kund_Eigenschaft1_old,
       kund_Eigenschaft2_old,
       kund_Eigenschaft3_old,
       kund_Eigenschaft4_old,
       kund_Eigenschaft5_old,
       kund_dat_Lastkauf,
       kund_key_fili,
       {4} AS Kund_Notiz1,
       {5} AS Kund_Notiz2,
       {6} AS Kund_Notiz3,
       kund_kinder,
       kund_fibukonto,
       {7} AS kund_notiz4,
       kund_ist_mitarbeiter,
       kund_gwv_aktiv,
       kund_EmailKassenbon
",
                kundKurz, kundMemo, kundKundenkarte, kundUstIdent, kundNotiz1, kundNotiz2, kundNotiz3, kundNotiz4);
        }

        /// <summary>
        /// Finds customers whose address matches name, first name, street, house number, postcode
        /// and town exactly, limited to adre_typ 2 and adre_ansart 1. Address and customer are
        /// linked by adre_key_adre = kund_key_kund. The join is RIGHT OUTER, but the WHERE test on
        /// kund_mandant drops addresses without a customer, because their kund_mandant is NULL. The
        /// column list is taken from _SqlSelectKundStern when this method runs.
        /// </summary>
        protected string _DefiniereSelectKundenFuerAdresseStatement(string tabelleAdre,
                                                                    string adreName1,
                                                                    string adreName2,
                                                                    string adreStrasse,
                                                                    string adreHausnummer,
                                                                    string adrePlz,
                                                                    string adreOrt)
        {
            return string.Format(
                @"SELECT " + _SqlSelectKundStern + @" 
 FROM dbo.kund RIGHT OUTER JOIN dbo.{0} 
   ON adre_mandant = kund_mandant 
  AND adre_key_adre = kund_key_kund
WHERE kund_mandant = @Mandant 
  AND adre_typ = 2
  AND adre_ansart = 1
  AND {1} = @Name
  AND {2} = @Vorname
  AND {3} = @Strasse
  AND {4}  = @Hausnummer
  AND {5}  = @Plz
  AND {6} = @Ort",
                tabelleAdre,
                adreName1,
                adreName2,
                adreStrasse,
                adreHausnummer,
                adrePlz,
                adreOrt);
        }

        /// <summary>
        /// Same join and filters as the address lookup, but compares only the e-mail column and
        /// also leaves out customers with kund_deldat set.
        /// </summary>
        protected string _DefiniereSqlSelectKundeFuerEmailStatement(string tabelleAdre, string adreEmail)
        {
            return string.Format(
                @"SELECT " + _SqlSelectKundStern + @" 
 FROM dbo.kund RIGHT OUTER JOIN dbo.{0} 
   ON adre_mandant = kund_mandant 
  AND adre_key_adre = kund_key_kund
WHERE kund_mandant = @Mandant
  AND kund_deldat IS NULL
  AND adre_typ = 2
  AND adre_ansart = 1
  AND {1} = @Email",
                tabelleAdre,
                adreEmail);
        }

        protected string _DefiniereSqlSelectSuchergebnisStatement(string kundKurz)
        {
            return string.Format(
@"SELECT TOP 50 " + _SqlSelectKundStern + @"
FROM dbo.kund 
 WHERE kund_mandant= @Mandant 
  AND (CONVERT(VARCHAR, kund_kund) LIKE @SuchText OR CAST({0} AS VARCHAR(MAX)) LIKE @SuchText) 
ORDER BY kund_kurz", kundKurz);
        }

        /// <summary>
        /// Builds a Kund from one result row; each name read must match a column or alias of the
        /// executing SELECT. The text columns are read through the placeholder constants, which
        /// equal the hard-coded aliases. aktuelles_jahr_kgwv_wert comes either from the kgwv joins
        /// or, in the open-amount query, from the computed remainder. Status is set to Vorhanden on
        /// every object built here.
        /// </summary>
        public override GlobaleDefinitionen.Kund ErzeugeDatenObjektAus(IDataRecord datensatz)
        {
            return new GlobaleDefinitionen.Kund()
            {
                kund_mandant = _ErmittleWert<byte>(datensatz, "kund_mandant"),
                kund_key_kund = _ErmittleWert<int>(datensatz, "kund_key_kund"),
                kund_spr = _ErmittleWert<string>(datensatz, "kund_spr"),
                kund_kund = _ErmittleWert<decimal>(datensatz, "kund_kund"),
                kund_kurz = _ErmittleWert<string>(datensatz, _PlatzhalterKundKurz),
                kund_memo = _ErmittleWert<string>(datensatz, _PlatzhalterKundMemo),
                kund_limit = _ErmittleWert<decimal?>(datensatz, "kund_limit"),
                kund_geb = _ErmittleWert<DateTime?>(datensatz, "kund_geb"),
                kund_kunkarte = _ErmittleWert<bool?>(datensatz, "kund_kunkarte"),
                kund_zahlungsart = _ErmittleWert<byte?>(datensatz, "kund_zahlungsart"),
                kund_kundenkarte = _ErmittleWert<string>(datensatz, _PlatzhalterKundKundenkarte),
                kund_rabattsatz = _ErmittleWert<decimal?>(datensatz, "kund_Rabattsatz"),
                kund_rabatt = _ErmittleWert<decimal?>(datensatz, "kund_Rabatt"),
                kund_verbundnr = _ErmittleWert<string>(datensatz, "kund_VerbundNr"),
                kund_editor = _ErmittleWert<short>(datensatz, "kund_editor"),
                kund_editdat = _ErmittleWert<DateTime>(datensatz, "kund_editdat"),
                kund_eigenschaft1 = _ErmittleWert<decimal?>(datensatz, "Kund_Eigenschaft1"),
                kund_eigenschaft2 = _ErmittleWert<decimal?>(datensatz, "Kund_Eigenschaft2"),
                kund_eigenschaft3 = _ErmittleWert<decimal?>(datensatz, "Kund_Eigenschaft3"),
                kund_eigenschaft4 = _ErmittleWert<decimal?>(datensatz, "Kund_Eigenschaft4"),
                kund_eigenschaft5 = _ErmittleWert<decimal?>(datensatz, "Kund_Eigenschaft5"),
                kund_anlagedatum = _ErmittleWert<DateTime>(datensatz, "kund_Anlagedatum"),
                kund_deleditor = _ErmittleWert<short?>(datensatz, "kund_deleditor"),
                kund_deldat = _ErmittleWert<DateTime?>(datensatz, "kund_deldat"),
                kund_praemie = _ErmittleWert<string>(datensatz, "kund_praemie"),
                kund_praedat = _ErmittleWert<DateTime?>(datensatz, "kund_praedat"),
                kund_konzernnr = _ErmittleWert<decimal?>(datensatz, "kund_KonzernNr"),
                kund_dat_erstkauf = _ErmittleWert<DateTime?>(datensatz, "kund_dat_Erstkauf"),
                kund_total_menge = _ErmittleWert<int>(datensatz, "kund_total_Menge"),
                kund_total_umsatz = _ErmittleWert<decimal>(datensatz, "kund_total_Umsatz"),
                kund_ust_ident = _ErmittleWert<string>(datensatz, _PlatzhalterKundUstIdent),
                kund_no_mailing = _ErmittleWert<bool?>(datensatz, "Kund_no_Mailing"),
                kund_eigenschaft1_old = _ErmittleWert<string>(datensatz, "Kund_Eigenschaft1_old"),
                kund_eigenschaft2_old = _ErmittleWert<string>(datensatz, "kund_Eigenschaft2_old"),
                kund_eigenschaft3_old = _ErmittleWert<string>(datensatz, "kund_Eigenschaft3_old"),
                kund_eigenschaft4_old = _ErmittleWert<string>(datensatz, "kund_Eigenschaft4_old"),
                kund_eigenschaft5_old = _ErmittleWert<string>(datensatz, "kund_Eigenschaft5_old"),
                kund_dat_lastkauf = _ErmittleWert<DateTime?>(datensatz, "kund_dat_Lastkauf"),
                kund_key_fili = _ErmittleWert<int>(datensatz, "kund_key_fili"),
                kund_notiz1 = _ErmittleWert<string>(datensatz, _PlatzhalterKundNotiz1),
                kund_notiz2 = _ErmittleWert<string>(datensatz, _PlatzhalterKundNotiz2),
                kund_notiz3 = _ErmittleWert<string>(datensatz, _PlatzhalterKundNotiz3),
                kund_kinder = _ErmittleWert<byte>(datensatz, "kund_kinder"),
                kund_fibukonto = _ErmittleWert<string>(datensatz, "kund_fibukonto"),
                kund_notiz4 = _ErmittleWert<string>(datensatz, "kund_notiz4"),
                kund_ist_mitarbeiter = _ErmittleWert<bool>(datensatz, "kund_ist_mitarbeiter"),
                kund_gwv_aktiv = _ErmittleWert<bool>(datensatz, "kund_gwv_aktiv"),
                AktuellesJahrGwv = _ErmittleWert<decimal>(datensatz, "aktuelles_jahr_kgwv_wert"),
                LetztesJahrGwv = _ErmittleWert<decimal>(datensatz, "letztes_jahr_kgwv_wert"),
                kund_emailkassenbon = _ErmittleWert<bool>(datensatz, "kund_EmailKassenbon"),
                Status = ElementStatus.Vorhanden
            };
        }

        /// <summary>
        /// Adds the lookup names that _SqlSelectAlleMitBezeichnung delivers, where kube1_bez to
        /// kube5_bez are the five kube aliases. It also adds the five property labels from the
        /// fields. The labels are identical for every row and are current only if
        /// HoleMitBezeichnungFuerFilter loaded them first.
        /// </summary>
        protected override GlobaleDefinitionen.Kund _AktualisiereDatenobjektAus(IDataRecord datensatz,
                                                                                GlobaleDefinitionen.Kund element)
        {
            element.spra_bez = _ErmittleWert<string>(datensatz, "spra_bez");
            element.prae_bez = _ErmittleWert<string>(datensatz, "prae_bez");
            element.prae_ab = _ErmittleWert<DateTime?>(datensatz, "prae_ab");
            element.prae_bis = _ErmittleWert<DateTime?>(datensatz, "prae_bis");
            element.fili_fili = _ErmittleWert<decimal?>(datensatz, "fili_fili");
            element.fili_kurz = _ErmittleWert<string>(datensatz, "fili_kurz");
            element.kund_eigenschaft1_bez = _ErmittleWert<string>(datensatz, "kube1_bez");
            element.kund_eigenschaft2_bez = _ErmittleWert<string>(datensatz, "kube2_bez");
            element.kund_eigenschaft3_bez = _ErmittleWert<string>(datensatz, "kube3_bez");
            element.kund_eigenschaft4_bez = _ErmittleWert<string>(datensatz, "kube4_bez");
            element.kund_eigenschaft5_bez = _ErmittleWert<string>(datensatz, "kube5_bez");
            element.kund_eigenschaft1_text = _TextKundeneigenschaft1;
            element.kund_eigenschaft2_text = _TextKundeneigenschaft2;
            element.kund_eigenschaft3_text = _TextKundeneigenschaft3;
            element.kund_eigenschaft4_text = _TextKundeneigenschaft4;
            element.kund_eigenschaft5_text = _TextKundeneigenschaft5;
            return element;
        }

        public ObservableCollection<GlobaleDefinitionen.Kund> ErmittleMaxKundKundFuer(ServerParameter serverParameter)
        {
            // Because the gap query aggregates without GROUP BY, its result has exactly one row,
            // whose kund_kund holds the number found, or NULL when the mandant has no customers.
            return _FuehreSqlStatementAus(serverParameter, _SqlSelectMaxKundKund);
        }

        public ObservableCollection<GlobaleDefinitionen.Kund> ErmittleKundenFuerAdresse(ServerParameter parameter,
                                                                                        Adre adresse)
        {
            // The names must match the placeholders in _SelectKundenFuerAdresse: adre_name1 is
            // bound as @Name and adre_name2 as @Vorname.
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                    Abfragen.ErzeugeParameter("@Name", adresse.adre_name1),
                                    Abfragen.ErzeugeParameter("@Vorname", adresse.adre_name2),
                                    Abfragen.ErzeugeParameter("@Strasse", adresse.adre_strasse),
                                    Abfragen.ErzeugeParameter("@Hausnummer", adresse.adre_hausnummer),
                                    Abfragen.ErzeugeParameter("@Plz", adresse.adre_plz),
                                    Abfragen.ErzeugeParameter("@Ort", adresse.adre_ort),
                                };

            return _FuehreSqlStatementAus(parameter, alleParameter, _SelectKundenFuerAdresse);
        }

        public ObservableCollection<GlobaleDefinitionen.Kund> ErmittleKundenFuerEmail(ServerParameter parameter,
                                                                                      string email)
        {
            // Binds the mandant and the e-mail to compare; the statement also skips deleted
            // customers.
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                    Abfragen.ErzeugeParameter("@Email", email)
                                };

            return _FuehreSqlStatementAus(parameter, alleParameter, _SqlSelectKundeFuerEmail);
        }

        public GlobaleDefinitionen.Kund HoleKundeFuerKundenNr(ServerParameter serverParameter, int kundNr)
        {
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                    Abfragen.ErzeugeParameter("@KundenNr", kundNr)
                                };

            // kundNr is an int compared with the decimal column kund_kund; if nothing matches,
            // FirstOrDefault returns null.
            ObservableCollection<GlobaleDefinitionen.Kund> kundenAusDb = _FuehreSqlStatementAus(serverParameter, alleParameter, _SqlSelectKundeFuerKundenNr);
            return kundenAusDb.FirstOrDefault();
        }

        public Decimal ErmittleNochOffenenGwvWertFuer(ServerParameter serverParameter, int keyKund)
        {
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                    Abfragen.ErzeugeParameter("@KundKeyKund", keyKund)
                                };

            // The value returned is the remainder that the query aliased into
            // aktuelles_jahr_kgwv_wert.
            ObservableCollection<GlobaleDefinitionen.Kund> kundenAusDb = _FuehreSqlStatementAus(serverParameter, alleParameter, _SqlSelectNochOffenenGwvBetrag);
            var kunde = kundenAusDb.FirstOrDefault();
            // No row means the customer does not exist, is not an employee, or has GWV inactive;
            // each of these cases yields 0.
            if (kunde == null)
            {
                return 0;
            }
            return kunde.AktuellesJahrGwv;
        }

        public GlobaleDefinitionen.Kund ErmittleObKundeEinMitarbeiterIstOderOffeneAuswahlHat(ServerParameter parameter, int kundKeyKund)
        {
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", parameter.Mandant),
                                    Abfragen.ErzeugeParameter("@KundKeyKund", kundKeyKund)
                                };

            ObservableCollection<GlobaleDefinitionen.Kund> kundenAusDb =
                _FuehreSqlStatementAus(parameter, alleParameter, _SqlSelectKundIstMitarbeiterOderHatOffeneAuswahl);

            // Both a null result and an empty one lead to a new Kund, so callers never get null.
            // Otherwise the row carries the key, the employee flag and the open count in
            // kund_total_menge.
            if (kundenAusDb == null)
            {
                return new GlobaleDefinitionen.Kund();
            }

            var kunde = kundenAusDb.FirstOrDefault();
            return kunde ?? new GlobaleDefinitionen.Kund();
        }

        public ObservableCollection<GlobaleDefinitionen.Kund> ErmittleKundendubletten(ServerParameter serverParameter, int keyKund)
        {
            // @KeyKund is the new key under which dbo.kudu lists the old duplicate keys.
            var alleParameter = new IDataParameter[]
                                {
                                    Abfragen.ErzeugeParameter("@Mandant", serverParameter.Mandant),
                                    Abfragen.ErzeugeParameter("@KeyKund", keyKund)
                                };

            return _FuehreSqlStatementAus(serverParameter, alleParameter, _SqlSelectDubletten);
        }

        public IList<GlobaleDefinitionen.Kund> HoleMitBezeichnungFuerFilter(ServerParameter serverParameter, IList<Filterkriterium> filterkriterien)
        {
            // These are loaded before the query runs, since _AktualisiereDatenobjektAus copies
            // these fields onto result objects. Each label falls back to the literal
            // "Kundeneigenschaft n" when the option has no entry.
            _TextKundeneigenschaft1 = _HoleWertFuerOption(serverParameter, _NrTextKundeneigenschaft1, "Kundeneigenschaft 1");
            _TextKundeneigenschaft2 = _HoleWertFuerOption(serverParameter, _NrTextKundeneigenschaft2, "Kundeneigenschaft 2");
            _TextKundeneigenschaft3 = _HoleWertFuerOption(serverParameter, _NrTextKundeneigenschaft3, "Kundeneigenschaft 3");
            _TextKundeneigenschaft4 = _HoleWertFuerOption(serverParameter, _NrTextKundeneigenschaft4, "Kundeneigenschaft 4");
            _TextKundeneigenschaft5 = _HoleWertFuerOption(serverParameter, _NrTextKundeneigenschaft5, "Kundeneigenschaft 5");

            // Passes the statement with lookup joins, so the filter criteria apply to the customer
            // list with display names.
            return base._HoleAlleFuerFilter(serverParameter, filterkriterien, _SqlSelectAlleMitBezeichnung);
        }

        private string _HoleWertFuerOption(ServerParameter serverParameter, int optionsnummmer, string defaultWert)
        {
            // Returns opti_wert of the first entry. If HatElemente reports no entries, or the
            // first entry is null, the given default label is returned. A null or empty opti_wert
            // in an existing entry is returned as it is and not replaced by the default.
            var optionen = _OptiMapper.HoleFuerOption(serverParameter, optionsnummmer);
            if (!optionen.HatElemente())
            {
                return defaultWert;
            }
            var optionMitWert = optionen.FirstOrDefault();
            if (optionMitWert == null)
            {
                return defaultWert;
            }
            return optionMitWert.opti_wert;
        }

        protected override void _PruefeSchluesselFelder(GlobaleDefinitionen.Kund element)
        {
            // kund_mandant is a byte, so this test fails only for 0 and any other value passes.
            // The exception carries no message.
            if (element.kund_mandant <= 0)
            {
                throw new ArgumentException();
            }
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerSpeicherung(GlobaleDefinitionen.Kund element)
        {
            // Provides one parameter for every placeholder of both the INSERT and the UPDATE; the
            // UPDATE's WHERE also uses @Mandant and @KundKeyKund. The eight text values are
            // created under the same constants that were formatted into those statements, so
            // renaming a constant keeps both sides aligned.
            var result = new IDataParameter[]
                       {
                           Abfragen.ErzeugeParameter("@Mandant", element.kund_mandant),
                           Abfragen.ErzeugeParameter("@KundKeyKund", element.kund_key_kund),
                           Abfragen.ErzeugeParameter("@KundSpr", element.kund_spr),
                           Abfragen.ErzeugeParameter("@KundKund", element.kund_kund),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundKurz, element.kund_kurz),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundMemo, element.kund_memo),
                           Abfragen.ErzeugeParameter("@KundLimit", element.kund_limit),
                           Abfragen.ErzeugeParameter("@KundGeb", element.kund_geb),
                           Abfragen.ErzeugeParameter("@KundKunkarte", element.kund_kunkarte),
                           Abfragen.ErzeugeParameter("@KundZahlungsart", element.kund_zahlungsart),

                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundKundenkarte, element.kund_kundenkarte),
                           Abfragen.ErzeugeParameter("@KundRabattsatz", element.kund_rabattsatz),
                           Abfragen.ErzeugeParameter("@KundRabatt", element.kund_rabatt),
                           Abfragen.ErzeugeParameter("@KundVerbundNr", element.kund_verbundnr),
                           Abfragen.ErzeugeParameter("@KundEditor", element.kund_editor),
                           Abfragen.ErzeugeParameter("@KundEditdat", element.kund_editdat),
                           Abfragen.ErzeugeParameter("@KundEigenschaft1", element.kund_eigenschaft1),
                           Abfragen.ErzeugeParameter("@KundEigenschaft2", element.kund_eigenschaft2),
                           Abfragen.ErzeugeParameter("@KundEigenschaft3", element.kund_eigenschaft3),
                           Abfragen.ErzeugeParameter("@KundEigenschaft4", element.kund_eigenschaft4),
                           Abfragen.ErzeugeParameter("@KundEigenschaft5", element.kund_eigenschaft5),
                           Abfragen.ErzeugeParameter("@KundAnlagedatum", element.kund_anlagedatum),
                           Abfragen.ErzeugeParameter("@KundDeleditor", element.kund_deleditor),
                           Abfragen.ErzeugeParameter("@KundDeldat", element.kund_deldat),
                           Abfragen.ErzeugeParameter("@KundPraemie", element.kund_praemie),
                           Abfragen.ErzeugeParameter("@KundPraedat", element.kund_praedat),
                           Abfragen.ErzeugeParameter("@KundKonzernNr", element.kund_konzernnr),
                           Abfragen.ErzeugeParameter("@KundDatErstkauf", element.kund_dat_erstkauf),
                           Abfragen.ErzeugeParameter("@KundTotalMenge", element.kund_total_menge),
                           Abfragen.ErzeugeParameter("@KundTotalUmsatz", element.kund_total_umsatz),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundUstIdent, element.kund_ust_ident),
                           Abfragen.ErzeugeParameter("@KundNoMailing", element.kund_no_mailing),
                           Abfragen.ErzeugeParameter("@KundEigenschaft1Old", element.kund_eigenschaft1_old),
                           Abfragen.ErzeugeParameter("@KundEigenschaft2Old", element.kund_eigenschaft2_old),
                           Abfragen.ErzeugeParameter("@KundEigenschaft3Old", element.kund_eigenschaft3_old),
                           Abfragen.ErzeugeParameter("@KundEigenschaft4Old", element.kund_eigenschaft4_old),
                           Abfragen.ErzeugeParameter("@KundEigenschaft5Old", element.kund_eigenschaft5_old),
                           Abfragen.ErzeugeParameter("@KundDatLastkauf", element.kund_dat_lastkauf),
                           Abfragen.ErzeugeParameter("@KundKeyFili", element.kund_key_fili),

                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundNotiz1, element.kund_notiz1),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundNotiz2, element.kund_notiz2),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundNotiz3, element.kund_notiz3),
                           Abfragen.ErzeugeParameter("@KundKinder", element.kund_kinder),
                           Abfragen.ErzeugeParameter("@KundFibukonto", element.kund_fibukonto),
                           Abfragen.ErzeugeParameter(_PlatzhalterParameterKundNotiz4, element.kund_notiz4),
                           Abfragen.ErzeugeParameter("@KundIstMitarbeiter", element.kund_ist_mitarbeiter),
                           Abfragen.ErzeugeParameter("@KundGwvAktiv", element.kund_gwv_aktiv),
                           Abfragen.ErzeugeParameter("@KundEmailKassenbon", element.kund_emailkassenbon)
                       };
            return result;
        }

        protected override IDataParameter[] _ErstelleParameterListeFuerLoeschung(GlobaleDefinitionen.Kund element)
        {
            // Only the two values _SqlDelete compares: mandant and customer number, not the key.
            return new IDataParameter[]
                   {
                       Abfragen.ErzeugeParameter("@Mandant", element.kund_mandant),
                       Abfragen.ErzeugeParameter("@KundKund", element.kund_kund)
                   };
        }

        protected override void _SetzeAktuelleFehlermeldungenFuer(GlobaleDefinitionen.Kund element)
        {
            // A new KundPruefung checks the element on each call, and its result replaces the
            // previous AktuelleFehlermeldungen rather than adding to them.
            AktuelleFehlermeldungen = new KundPruefung().Pruefe(element);
        }
    }
}
